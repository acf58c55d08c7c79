/*
 * Turret that, while Firing, shoots every rateOfFire seconds; each shot raises a percent chance of
 * pausing, and the pause ends by repeated rolls.
 */
using UnityEngine;

public class EnemyCannon : MonoBehaviour 
{
	public GameObject projectile;
	public float damage;
	public float rateOfFire;
	public float shotSpeed;
	public string projectileLayer;
	
	protected bool isFiring;
	protected int respiteChance;
	protected float fireTime;
	protected bool reloading;
	
	public bool Firing{
		get{ return isFiring; }
		set{ isFiring = value; }
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Firing && !reloading)
		{
			fireTime -= Time.deltaTime;

			if(fireTime <= 0f)
			{
				FireProjectile();

				fireTime = rateOfFire;
				respiteChance++;
				
				// Integer Random.Range excludes 100, so after the 5th shot, rolls 0-4 give a 5%
				// pause.
				if(Random.Range(0, 100) < respiteChance)
				{
					reloading = true;
				}
			}
		}
		else if(reloading)
		{
			fireTime -= Time.deltaTime;
			
			if(fireTime <= 0f)
			{
				// Rolled each frame after the interval; each miss lowers the chance.
				if(Random.Range(0, 100) > respiteChance)
				{
					reloading = false;
				}
				else 
				{
					respiteChance--;
				}
			}
		}
		else
		{
			respiteChance = 0;
		}
	}

	void FireProjectile()
	{
		GameObject clone = Instantiate(projectile, transform.position, Quaternion.LookRotation(transform.forward)) as GameObject;
			
		clone.GetComponent<BasicShot>().Speed = shotSpeed;
		clone.GetComponent<BasicShot>().Damage = damage;
		clone.layer = LayerMask.NameToLayer(projectileLayer);
	}
}
