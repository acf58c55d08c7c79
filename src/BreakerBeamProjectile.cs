/*
 * Beam shot that ignores OnStruckTarget and removes itself on trigger contact.
 */
using UnityEngine;

public class BreakerBeamProjectile : BasicShot
{
	public override void OnStruckTarget()
	{
	}
	
	public override void OnTriggerEnter()
	{
		Instantiate(impactPrefab, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}
}
