/*
 * Death coroutine for enemies: halts every StopMotion receiver under root, spawns 5 to 9
 * explosions across the collider's bounds at short random intervals, then destroys root.
 */
using UnityEngine;
using System.Collections;

public class EnemyDestroyedEffect : MonoBehaviour {
	public Collider collisionGeo;
	public GameObject root;
	public GameObject explosion;
	
	public IEnumerator InitiateDeathEffect() {
		// DontRequireReceiver lets objects without StopMotion ignore the call.
		root.BroadcastMessage("StopMotion", SendMessageOptions.DontRequireReceiver);
		int numberOfExplosions = Random.Range(5, 10);
		
		for(int i = 0; i < numberOfExplosions; i++) {
			Vector3 randomizedLocation = transform.position +
				new Vector3(Random.Range(collisionGeo.bounds.size.x * -0.5f, collisionGeo.bounds.size.x * 0.5f), Random.Range(0.0f, collisionGeo.bounds.size.y), 0.0f);
			Object.Instantiate(explosion, randomizedLocation, Quaternion.identity);
			
			yield return new WaitForSeconds(Random.Range(0.05f, 0.25f));
		}
		
		Object.Destroy(root);
	}
}
