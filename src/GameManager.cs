/*
 * Holds the run-wide state (lives, score, building counts and the won flag) in a lazily created
 * singleton that survives scene loads. Building death effects call DecrementBuilding, the player's
 * status calls PlayerDestroyed, and Status calls AwardPoints. Each works through Instance and may
 * start a three-second coroutine that loads a scene or respawns the player. OnLevelWasLoaded
 * recounts Objective-tagged objects and spawns the player in each playable scene, and OnGUI draws
 * the HUD.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {

    protected int numberOfBuildings;
    protected int totalBuildings;
    protected int remainingLives;
    protected int score;
    protected bool conquest;
	
	public GameObject playerCharacter;

    public int numberOfLives = 5;
	
	public AudioClip oneUpSound;
	
	protected GUISkin skin;
	
	// First, keep a single static instance of the class around
    private static GameManager instance;
	
	//Using a getter method for the instance to allow for lazy instantiation.
	//  This allows us to not have to store this manager in every seen, as long
	// as we cycle scenes through the choke point of the loading screen
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				// Created on first access with an AudioSource for the extra-life sound and with
				// prefabs loaded from Resources, so no scene needs to contain the manager.
				instance = new GameObject("GameManager").AddComponent<GameManager>();
                instance.gameObject.AddComponent<AudioSource>();
				instance.oneUpSound = Resources.Load("extraLive") as AudioClip;
                instance.playerCharacter = Resources.Load("Sprite") as GameObject;
			}
			
			return instance;
		}
	}
	
	// Second, ensure deconstruction of the singleton manager when the application quits
    public void OnApplicationQuit()
    {
        instance = null;
    }

    public int BuildingsRemaining
    {
        get { return numberOfBuildings; }
        set { numberOfBuildings = value; }
    }

    public int TotalBuildings
    {
        get { return totalBuildings; }
        set { totalBuildings = value; }
    }
	
    public int RemainingLives
    {
        get { return remainingLives; }
        set { remainingLives = value; }
    }

    public bool BeatLevel
    {
        get { return conquest; }
        set { conquest = value; }
    }
	
	public int CurrentScore
	{
		get { return score; }
		set { score = value; }
	}
	
	// Use this for initialization
	void Start () 
	{
        RemainingLives = numberOfLives;
		// Keeps the manager alive through LoadLevel so lives and score carry into the next scene.
		DontDestroyOnLoad(gameObject);
		skin = Resources.Load("BroGUISkin") as GUISkin;
	}
	
	void OnGUI()
	{
		UIScaler.ScaleUI();
		
		GUI.skin = skin;
		
		// Shows the share destroyed: with 8 of 10 buildings remaining, 1 − 0.8 = 0.2, shown as
		// 20%.
		GUI.Label(new Rect(0.0f, 75.0f, 300.0f, 25.0f), "Planetary Subjugation: " + ((int)((1.0f - (1.0f * BuildingsRemaining / (1.0f * TotalBuildings)))*100)) + "%");
		GUI.Label(new Rect(300.0f, 0.0f, 300.0f, 25.0f), "Ships Remaining: " + RemainingLives);
		GUI.Label(new Rect(824.0f, 0.0f, 200.0f, 25.0f), "SCORE:");
		GUI.Label(new Rect(824.0f, 25.0f, 200.0f, 25.0f), string.Empty + CurrentScore);
		
		if (BeatLevel)
			GUI.Box(new Rect(256.0f, 192.0f, 512.0f, 192.0f), "PLANETARY CONQUEST", "bigStyle");
	}

    void OnLevelWasLoaded()
    {

        // The gameOver and wonGame scenes skip the spawn and the recount.
        if (Application.loadedLevelName == "gameOver" || Application.loadedLevelName == "wonGame")
		{
        }
		else
		{
            Object.Instantiate(playerCharacter, new Vector3(0.0f, 10.0f, 0.0f), Quaternion.identity);
            numberOfBuildings = GameObject.FindGameObjectsWithTag("Objective").Length;
            // The total is fixed at the count found on load, so the percentage rises as buildings
            // fall.
            TotalBuildings = BuildingsRemaining;
            BeatLevel = false;
        }
    }

    public static void DecrementBuilding()
    {
        Instance.BuildingsRemaining--;

        if (Instance.BuildingsRemaining <= 0)
        {
            Instance.BeatLevel = true;
            // Loads the next scene by build index after three seconds, while OnGUI shows the
            // conquest banner.
            Instance.StartCoroutine(Instance.DelayedLoad(Application.loadedLevel + 1));
        }
    }

    public static void PlayerDestroyed()
    {
        if (Instance.BeatLevel)
        {
            //This method should not be triggered if the level has been won!
            return;
        }

        Instance.RemainingLives--;

        // Removes the aiming reticule while the player is gone.
        GameObject targetingReticule = GameObject.FindWithTag("Reticule");
        Object.Destroy(targetingReticule);

        string nextLevel = Application.loadedLevelName;
        if (Instance.RemainingLives <= 0)
        {
            nextLevel = "gameOver";
            Instance.StartCoroutine(Instance.DelayedLoad(nextLevel));
        }
        else
        {
            Instance.StartCoroutine(Instance.DelayedRespawn());
        }
    }
	
	public static void AwardPoints(int pointValue)
	{
		int tempValue = Instance.CurrentScore;
		Instance.CurrentScore += pointValue;
		// Integer division by 1000 gives the thousand band. Crossing one, as in 950 + 100 = 1050
		// (band 0 to band 1), grants a life. An award that spans several bands still grants only
		// one.
		if((tempValue / 1000) != (Instance.CurrentScore / 1000))
		{
			Instance.RemainingLives++;
			Instance.audio.PlayOneShot(Instance.oneUpSound);
		}		
	}

    IEnumerator DelayedLoad(string nextScene)
    {
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel(nextScene);
    }

    /// <summary>
    /// This overload takes a build index and is used when a level is won.
    /// </summary>
    IEnumerator DelayedLoad(int nextLevel)
    {
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel(nextLevel);
    }

    IEnumerator DelayedRespawn()
    {
        yield return new WaitForSeconds(3.0f);
        Object.Instantiate(playerCharacter, new Vector3(0.0f, 10.0f, 0.0f), Quaternion.identity);

    }
}
