/*
 * Aims at a reticule that follows the mouse and spawns projectiles from the owner toward it. Start
 * creates the reticule and hides the cursor. Each Update moves the reticule, then fires either on
 * a held button with a cooldown or once per press. FireProjectile aims at the reticule position
 * stored by Update.
 */
using UnityEngine;

public class BasicCannon : MonoBehaviour {
	//Public
	public Transform owner;
	public GameObject projectile;
	public GameObject reticuleObj;

    public bool fullAuto = true;
    public float rateOfFire = 0.2f;
    public float power = 1.0f;
    public string projectileLayer = "CollisionFreq0";
	
	//Private
	protected GameObject reticule;
	protected Vector3 reticulePosition = Vector3.zero;
    protected Vector3 previousPosition = Vector3.zero;

    /// <summary>
    /// Seconds left before the next automatic shot; it starts at zero, so the first held frame
    /// fires at once.
    /// </summary>
    protected float currentFireValue;

	// Use this for initialization
	void Start () 
    {
        reticule = Object.Instantiate(reticuleObj, owner.position, Quaternion.identity) as GameObject;
        Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //Update the reticle
        if (reticule != null)
        {
            // A depth of 1 places the reticule one unit in front of the camera.
            reticulePosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.0f));
            reticule.transform.position = reticulePosition;
        }

        if (fullAuto)
        {
            if (Input.GetButton("PrimaryFire"))
            {
                currentFireValue -= Time.deltaTime;
                if (currentFireValue <= 0)
                {
                    FireProjectile();
                    // The timer counts down only while the button is held, so a partly spent
                    // cooldown carries over to the next press.
                    currentFireValue = rateOfFire;
                }
            }
        }
        else
        {
            if (Input.GetButtonDown("PrimaryFire"))
                FireProjectile();
        }

        previousPosition = owner.position;
	}
	
    void FireProjectile()
    {
		Vector3 shotDirection = (reticulePosition - owner.position).normalized;
		
        GameObject go = Object.Instantiate(projectile, owner.position, Quaternion.LookRotation(shotDirection)) as GameObject;
		go.GetComponent<BasicShot>().Speed = 5.0f;
		go.GetComponent<BasicShot>().Damage = power;
        go.layer = LayerMask.NameToLayer(projectileLayer);
    }
	
	void InitiateDeathEffect()
	{
		Object.Destroy(reticule);
	}
}
