using UnityEngine;

public class SpriteRotationOverTime : MonoBehaviour {
	
	public float rotationalValue = 90.0f;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins about local Y at rotationalValue degrees per second, independent of frame rate.
		transform.Rotate(0.0f, rotationalValue * Time.deltaTime, 0.0f);
	}
}
