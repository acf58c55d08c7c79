using UnityEngine;

public class ParticleCleanup : MonoBehaviour {

    public ParticleSystem pSystem;
	
	// Use this for initialization
	void Start () 
	{
        if (pSystem == null)
        {
            Debug.LogError("No particle system attached to this component!");

            Object.Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Removes the object once the system and all its particles are finished, so spawned
        // effects don't pile up.
        if (!pSystem.IsAlive())
            Object.Destroy(gameObject);
	}
}
