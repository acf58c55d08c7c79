using UnityEngine;

/// <summary>
/// controller is fetched in Start, so a CharacterController must be present.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class ShipActor : MonoBehaviour {
	protected CharacterController controller;
	
	//Identical to terminal velocity
	public float shipSpeed = 5.0f;
	public float topSpeed = 15.0f;
	
	//Set as velocity lost/gained per second.  Can be negative, allowing for deceleration
	public float accelerationRate = 2.0f;
	
	//to allow clean handling, calculate Horizontal and Vertical space separately from actual motion.
	protected float currentSpeed;
	
	protected Vector3 inputVector = Vector3.zero;
	/// <summary>
	/// Defaults to right so the ship has a direction before any input.
	/// </summary>
	protected Vector3 moveDirection = Vector3.right;
	
	
	// Use this for initialization
	protected virtual void Start ()
	{
		//Store some useful handlers for the Character Controller so we can move properly with the physics system applied.
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	protected virtual void Update ()
	{
		// Speed and direction are kept apart so subclasses set each; deltaTime makes speed per
		// second.
		controller.Move((currentSpeed * moveDirection) * Time.deltaTime);
	}
}
