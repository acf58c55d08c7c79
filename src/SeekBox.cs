/*
 * Switches the linked cannon on while a Player-tagged collider is inside, aiming the cannon at it.
 */
using UnityEngine;

public class SeekBox : MonoBehaviour 
{
	public EnemyCannon cannon;
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			cannon.Firing = true;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			cannon.Firing = false;
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Player")
		{
			cannon.transform.LookAt(col.transform.position);
		}
	}
}
