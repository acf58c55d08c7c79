/*
 * Steers an enemy rightward with a sine-driven vertical sway; normalizing keeps its pace at speed
 * whatever waveLength is.
 */
using UnityEngine;

public class AdvancedFighterPath : BasicEnemyPath {
    public float waveLength = 3.0f;
    public float frequency = 6.0f;
    	
	// Update is called once per frame
	void Update ()
    {
        Vector3 directionalVector =  (transform.right + (new Vector3(0.0f, Mathf.Sin(Time.time * frequency) * waveLength))).normalized;

        controller.Move(directionalVector * speed * Time.deltaTime);
	}
}
