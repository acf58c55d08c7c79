using UnityEngine;

public class PlayerShip : ShipActor {
	
	public Transform cameraReference;
	
	protected bool lockedInput;
    protected float remainingBoost;
	
	public bool canBoost = true;
    public float boostDuration = 5.0f;
	
	protected GUISkin skin;
	
	protected override void Start ()
    {
		base.Start();
		
		// Falls back to the main camera when none is assigned in the inspector.
		if(cameraReference == null)
            cameraReference = Camera.main.transform;
		
        // A non-positive duration disables boost and keeps the bar's divisor from being zero.
        if (boostDuration <= 0.0f)
            canBoost = false;
		
		remainingBoost = boostDuration;
		
		skin = Resources.Load("BroGUISkin") as GUISkin;
	}
	
	void OnGUI()
	{
		if(skin)
			GUI.skin = skin;
		
		UIScaler.ScaleUI();
		
		GUI.Box(new Rect(100.0f, 50.0f, 200.0f, 25.0f), string.Empty, "barBG");
		
		// The tint is restored after the bar so later GUI drawn this frame isn't red.
		Color cache = GUI.backgroundColor;
		GUI.backgroundColor = Color.red;
		
		// Bar width scales with remaining boost: 2.5 of 5 seconds gives 100 units.
		GUI.Box(new Rect(100.0f, 50.0f, 200.0f * (remainingBoost / boostDuration), 25.0f), string.Empty);
		
        GUI.backgroundColor = cache;
		
        GUI.Label(new Rect(0.0f, 50.0f, 100.0f, 25.0f), "BOOST:");
	}
	
	// Update is called once per frame
	protected override void Update ()
    {
		// Input sets speed and direction before base.Update moves the controller this frame.
		InputChecking();
        base.Update();
	}
	
	//Accessor methods
	public bool InputLocked
	{
		get { return lockedInput; }
		set { lockedInput = value; }
	}
	
	void InputChecking()
	{
		//Get forward direction for camera in world space to act as input handler.
		Vector3 forwardHelper = cameraReference.up;
		// Camera up is flattened to world Y, so Vertical input moves the ship up or down.
		forwardHelper = new Vector3(0.0f, forwardHelper.y, 0.0f).normalized;
		
        //Identical but for strafing.
		Vector3 rightHelper = cameraReference.right;
		// Right is projected onto the XZ plane so Horizontal input ignores camera tilt.
		rightHelper = new Vector3(rightHelper.x, 0.0f, rightHelper.z).normalized;
        
        if (!lockedInput)
        {
			//Compose our input values together!
            inputVector = (forwardHelper * Input.GetAxis("Vertical")) + (rightHelper * Input.GetAxis("Horizontal"));
        }
		else
        {
            inputVector = Vector3.zero;
        }
		
		//Need this so we are not inadvertantly scaling lateral movement with forward/backward movement
        float speedMaginitude = Mathf.Clamp01(inputVector.magnitude);
        
        //Store away the move direction before it can be modified further
        moveDirection = inputVector.normalized;

        //Basic Move
        if(canBoost && remainingBoost > 0.0f && Input.GetButton("Boost"))
        {
            // Boost drains one second per second while held.
            speedMaginitude *= topSpeed;
            remainingBoost -= Time.deltaTime;
        }
        else
        {
            speedMaginitude *= shipSpeed;
            // Recharge happens only with the button released, at half the drain rate: an empty 5 s
            // boost refills in 10 s.
            if(!Input.GetButton("Boost"))
            {
                remainingBoost += Time.deltaTime * 0.5f;

                if (remainingBoost > boostDuration)
                    remainingBoost = boostDuration;
            }
        }
		
		// Lerp clamps t, so a large accelerationRate times deltaTime snaps straight to the target.
		currentSpeed = Mathf.Lerp(currentSpeed, speedMaginitude, accelerationRate * Time.deltaTime);
	}
	
	void StopMotion()
	{
		// Removing this component stops input handling and movement.
		Destroy(this);
	}
}
