/*
 * Charged special attack for the player ship. Charge fills over chargingTime seconds; then holding
 * SecondaryFire for fireCastTime seconds locks ship input and plays the beam animation. After
 * that, a coroutine spawns beamIntensity downward projectiles, one per frame. OnGUI draws the
 * charge as a red bar in a 200-wide slot.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BreakerBeam : MonoBehaviour
{
	public GameObject beamProjectile;
	public Transform cannon;
	public SpriteAnimation anim;
	public AudioClip firingSound;

	protected float currentCharge;
	protected float currentCast;

	public PlayerShip pShip;
	public GUISkin skin;

	public float power = 10f;
	public float beamSpeed = 10f;
	public int beamIntensity = 100;
	public float chargingTime = 30f;
	public float fireCastTime = 3f;

	public string projectileLayer = "CollisionFreq0";

	void Start()
	{
		skin = Resources.Load("BroGUISkin") as GUISkin;
	}


	// Update is called once per frame
	void Update () 
	{
		currentCharge += Time.deltaTime;
		currentCharge = Mathf.Clamp(currentCharge, 0, chargingTime);

		if(pShip != null)
		{
			// Input stays locked only while fully charged, the button is held and the cast is
			// unfinished, so the coroutine's reset unlocks it.
			pShip.InputLocked = (currentCharge >= chargingTime) && Input.GetButton("SecondaryFire") && (currentCast < fireCastTime);

			if(pShip.InputLocked)
			{
				if(anim.CurrentAnimation != "breakerBeam")
				{
					anim.CurrentAnimation = "breakerBeam";
				}
			}
			else 
			{
				if(anim.CurrentAnimation != "idle")
				{
					anim.CurrentAnimation = "idle";
				}
			}
		}

		if(currentCharge >= chargingTime)
		{
			if(Input.GetButton("SecondaryFire"))
			{
				currentCast += Time.deltaTime;
			}
			else if(Input.GetButtonUp("SecondaryFire"))
			{
				currentCast = 0f;
			}
			
			if(currentCast >= fireCastTime)
			{
				StartCoroutine(UnleashBreakerBeam());
			}
		}
	}
	
	void OnGUI()
	{
		UIScaler.ScaleUI();

		if(skin)
		{
			GUI.skin = skin;
		}
		
		GUI.Box(new Rect(100, 25, 200, 25), string.Empty, "barBG");
		Color temp = GUI.backgroundColor;
		GUI.backgroundColor = Color.red;

		// Width scales with charge, e.g. 15 of 30 seconds gives 100.
		GUI.Box(new Rect(100, 25, 200 * (currentCharge / chargingTime), 25), string.Empty);

		GUI.backgroundColor = temp;
		
		GUI.Label(new Rect(0, 25, 100, 25), "BREAKER:");
	}
	
	System.Collections.IEnumerator UnleashBreakerBeam()
	{
		// This runs before the first yield inside StartCoroutine, so the next Update sees no
		// charge and starts no second beam.
		currentCharge = 0f;
		currentCast = 0f;

		Vector3 beamOrigin = cannon.position;
		
		audio.PlayOneShot(firingSound);
		
		for(int i = 0; i < beamIntensity; i++)
		{
			GameObject clone = Instantiate (beamProjectile, beamOrigin, Quaternion.LookRotation(Vector3.down)) as GameObject;
			clone.GetComponent<BasicShot>().Speed = beamSpeed;
			clone.GetComponent<BasicShot>().Damage = power;
			clone.layer = LayerMask.NameToLayer(projectileLayer);
			
			yield return 0;
		}
		
		currentCharge = 0f;
		currentCast = 0f;
	}
}
