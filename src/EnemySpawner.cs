/*
 * Endlessly spawns a random prefab from possibleEnemies at this transform, waiting a random time
 * between frequencyRange.x and .y after each.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
    public GameObject[] possibleEnemies;
    public Vector2 frequencyRange;
	
	// Use this for initialization
	void Start () 
	{
        StartCoroutine(SpawnAnEnemy());
	}
	
	IEnumerator SpawnAnEnemy () {

        while (true)
        {
            // The integer Range excludes its upper bound, so every index is valid.
            Object.Instantiate(possibleEnemies[Random.Range(0, possibleEnemies.Length)], transform.position, transform.rotation);
            yield return new WaitForSeconds(Random.Range(frequencyRange.x, frequencyRange.y));
        }
	}
}
