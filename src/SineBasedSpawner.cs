using UnityEngine;
using System;

public class SineBasedSpawner : MonoBehaviour {
    public float waveLength = 5.0f;
	
	// Use this for initialization
	void Start () 
    {
        // Integer Range(-2, 2) gives -2 to 1; Sign maps 0 to 1, so either direction is equally
        // likely.
        waveLength *= Mathf.Sign(UnityEngine.Random.Range(-2, 2));
	}
	
	// Update is called once per frame
	void Update () 
    {
        transform.Translate(0.0f, Mathf.Sin(Time.time) * waveLength * Time.deltaTime, 0.0f);
	}
}
