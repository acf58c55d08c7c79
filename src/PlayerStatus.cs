/*
 * Player variant of Status that draws a shield bar scaled by health over maxHealth and reports the
 * first lethal hit to GameManager, with score awards turned off.
 */
using UnityEngine;

public class PlayerStatus : Status {
	
	protected GUISkin skin;
	protected bool playerDead;
	
	protected override void Start ()
	{
		base.Start();
		skin = Resources.Load("BroGUISkin") as GUISkin;
		awardScore = false;
	}
	
	void OnGUI()
	{		
		UIScaler.ScaleUI();
		
		if(skin)
			GUI.skin = skin;
		
		GUI.Box(new Rect(100.0f, 0.0f, 200.0f, 25.0f), string.Empty, "barBG");
		
		Color cache = GUI.backgroundColor;
		GUI.backgroundColor = Color.red;
		
		GUI.Box(new Rect(100.0f, 0.0f, 200.0f * (health / maxHealth), 25.0f), string.Empty);
		
        GUI.backgroundColor = cache;
		
        GUI.Label(new Rect(0.0f, 0.0f, 100.0f, 25.0f), "SHIELD:");
	}
	
	public override void TakeDamage (float damage)
	{
		base.TakeDamage(damage);
		// playerDead keeps further hits at zero health from reporting the loss again.
		if(health <= 0.0f && !playerDead)
		{
			playerDead = true;
            GameManager.PlayerDestroyed();
		}
	}
}
