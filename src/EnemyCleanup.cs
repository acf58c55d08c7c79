/*
 * A trigger volume that destroys any entering object tagged Enemy.
 */
using UnityEngine;

public class EnemyCleanup : MonoBehaviour {

	void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Enemy")
        {
            Object.Destroy(col.gameObject);
        }
	}
}
