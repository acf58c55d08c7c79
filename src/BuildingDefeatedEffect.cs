/*
 * Coroutine that spawns 20 to 49 explosions at random points over the collider's bounds, waiting
 * 0.05–0.25 s between them. It then disables the collider, switches to the finish animation and
 * reports the lost building to GameManager.
 */
using UnityEngine;
using System.Collections;

public class BuildingDefeatedEffect : MonoBehaviour {
	public Collider collisionGeo;
	public SpriteAnimation animationComponent;
	public GameObject explosion;
	public string animationOnFinish;
	
	public IEnumerator InitiateDeathEffect() {
		int numberOfExplosions = Random.Range(20, 50);
		
		for(int i = 0; i < numberOfExplosions; i++) {
			// x is centred on the object and y runs upward from it.
			Vector3 randomizedLocation = transform.position +
				new Vector3(Random.Range(collisionGeo.bounds.size.x * -0.5f, collisionGeo.bounds.size.x * 0.5f), Random.Range(0.0f, collisionGeo.bounds.size.y), 0.0f);
			Object.Instantiate(explosion, randomizedLocation, Quaternion.identity);
			
			yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		}
		
		collisionGeo.enabled = false;
		animationComponent.CurrentAnimation = animationOnFinish;
		GameManager.DecrementBuilding();
	}
}
