/*
 * Lets targets read a shot's damage and report impacts.
 */
using UnityEngine;

public interface IProjectile 
{
	float GetDamage();
	void OnStruckTarget();
}
