/*
 * Makes its collider a trigger and passes damage from any entering IProjectile to the linked
 * Status; DisableHitbox answers the broadcast sent on death.
 */
using UnityEngine;

public class Hitbox : MonoBehaviour {
    public Status myStatus;
	
	void Start()
	{
		collider.isTrigger = true;
	}
	
	void OnTriggerEnter(Collider col)
	{
		IProjectile eventualDamager = (IProjectile)col.gameObject.GetComponent(typeof(IProjectile));
		if(eventualDamager != null)
		{
			myStatus.TakeDamage(eventualDamager.GetDamage());
			eventualDamager.OnStruckTarget();
		}
	}
	
    void DisableHitbox()
    {
        collider.enabled = false;
    }
}
