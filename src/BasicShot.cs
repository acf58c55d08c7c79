/*
 * Straight-flying shot: on its first frame it becomes a gravity-free trigger moving forward at
 * Speed, then dies after lifeTime seconds or on any trigger contact, spawning impactPrefab if set.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class BasicShot : MonoBehaviour, IProjectile
{
	protected float bulletSpeed;
	
	public float lifeTime = 3f;
	protected float damage = 1f;
	
	public GameObject impactPrefab;
			
	// Use this for initialization
	void Start () 
	{
		collider.isTrigger = true;
		rigidbody.useGravity = false;
		// Speed is read only here, so spawners set it right after Instantiate, before Start runs.
		rigidbody.velocity = bulletSpeed * transform.forward;		
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |
								RigidbodyConstraints.FreezeRotationY | 
								RigidbodyConstraints.FreezeRotationZ;
		
		Destroy (gameObject, lifeTime);
	}
	
	public float Speed
	{
		get { return bulletSpeed; }
		set { bulletSpeed = Mathf.Abs(value); }
	}
	
	public float Damage
	{
		get { return damage; }
		// Zero keeps the old value; -3 stores 3.
		set { if(value != 0f) 
			{ damage = Mathf.Abs(value); } 
		}
	}
	
	public float GetDamage()
	{
		return Damage;
	}
	
	public virtual void OnStruckTarget()
	{
		if(impactPrefab != null)
		{
			Instantiate(impactPrefab, transform.position, Quaternion.identity);
		}

		Destroy (gameObject);
	}
	
	public virtual void OnTriggerEnter()
	{
		OnStruckTarget();
	}
}
