using UnityEngine;

/// <summary>
/// Start fetches the controller, so the component must be present.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class BasicEnemyPath : MonoBehaviour {
    public float speed;
    protected CharacterController controller;
	
	// Use this for initialization
	protected void Start () 
    {
        //Setup a reference to the attached character controller to allow basic logic to be handled by this class
        controller = GetComponent<CharacterController>();	
	}
	
	// Update is called once per frame
	protected virtual void Update ()
    {
        //Use the controller to move the enemy algorithmically
        controller.Move(transform.right * speed * Time.deltaTime);
	}
	
    /// <summary>
    /// Zero speed leaves Update running but the enemy stationary.
    /// </summary>
    public void StopMotion()
    {
        speed = 0.0f;
    }
}
