/*
 * Tracks health. The first time it reaches zero or below, it broadcasts InitiateDeathEffect and
 * DisableHitbox down the hierarchy and, if awardScore is set, awards maxHealth × scoreFactor
 * points.
 */
using UnityEngine;

public class Status : MonoBehaviour 
{
	public float health;
    protected float maxHealth;
    private bool dead;
	
	//common variables for the score system.
	public bool awardScore = true;
	public float scoreFactor = 10.0f;
	
	protected virtual void Start()
	{
		maxHealth = health;
	}
	
	public virtual void TakeDamage(float damage)
	{
		health -= damage;
	
		if (health <= 0.0f && !dead) 
		{		
			dead = true;
            BroadcastMessage("InitiateDeathEffect", SendMessageOptions.DontRequireReceiver);
			BroadcastMessage("DisableHitbox", SendMessageOptions.DontRequireReceiver);
			
			if(awardScore)
			{
				// For example, 3 starting health × 10 gives 30 points.
				GameManager.AwardPoints((int)(maxHealth * scoreFactor));
			}
		}
	}
}
