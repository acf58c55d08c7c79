/*
 * Drives the title scene by swapping which draw method OnGUI calls. Start shows the splash for
 * three seconds, then the title menu with looping music. The menu buttons switch drawFunct to the
 * about or credits page, each of which has a Back button, or they start or quit the game.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class TitleScreen : MonoBehaviour {

    public Texture2D splashScreen;
    public Texture2D titleScreen;
	public AudioClip bgm;
	
	delegate void ScreenDraw();
	
	ScreenDraw drawFunct;
	
	GUISkin skin;

	IEnumerator Start()
	{
		skin = Resources.Load("BroGUISkin") as GUISkin;
		
		drawFunct = new ScreenDraw(DrawSplashScreen);
		// Start is a coroutine, so Unity resumes it here after the wait without blocking the
		// scene.
		yield return new WaitForSeconds(3.0f);
		drawFunct = new ScreenDraw(DrawTitleScreen);
		// Music is optional; without a clip the title shows silently.
		if(bgm != null)
		{
			audio.clip = bgm;
			audio.loop = true;
			audio.Play();
		}
    }

	void OnGUI()
	{
		GUI.skin = skin;
		UIScaler.ScaleUI();
		
		drawFunct();
		
	}

    void DrawSplashScreen()
    {
        GUI.DrawTexture(new Rect(0.0f, 0.0f, 1024.0f, 768.0f), splashScreen);
    }

    void DrawTitleScreen()
    {
        GUI.DrawTexture(new Rect(0.0f, 0.0f, 1024.0f, 768.0f), titleScreen);
		if(GUI.Button(new Rect(256.0f, 384.0f, 512.0f, 50.0f),"Start Game", "barBG"))
		{
			InitiateGame();
		}
		if(GUI.Button (new Rect(256.0f, 434.0f, 512.0f, 50.0f), "About and Controls", "barBG"))
		{
			drawFunct = new ScreenDraw(DisplayAboutInformation);
		}
		// The web player gets no Quit button; short-circuit evaluation skips drawing it there.
		if(!Application.isWebPlayer && GUI.Button (new Rect(256.0f, 484.0f, 512.0f, 50.0f), "Quit Game", "barBG"))
		{
			Application.Quit();
		}
		if(GUI.Button(new Rect(256.0f, 668.0f, 512.0f, 50.0f), "Credits", "barBG"))
		{
			drawFunct = new ScreenDraw(ShowCredits);
		}
		GUI.Label(new Rect(204.8f, 718.0f, 614.4f, 50.0f), "Game Created by Gartatia Evtedex for Ludum Dare 25.  All Rights Reserved.");
    }
	
	void DisplayAboutInformation()
	{
		GUI.Label(new Rect(256.0f, 100.0f, 512.0f, 50.0f), "About Brobulon The Terrible");
		GUI.Label(new Rect(256.0f, 150.0f, 512.0f, 50.0f), "You're an alien conquering earth! Get out there and wreck up the place!");
		GUI.Label(new Rect(256.0f, 250.0f, 512.0f, 50.0f), "Controls: ");
		// The two labels sit side by side, so each line of controls lines up with its action on
		// the same line of the next label.
		GUI.Label(new Rect(256.0f, 300.0f, 256.0f, 200.0f), "W A S D\nLeft Shift/Space\nMouse\nLeft Mouse\nRight Mouse");
		GUI.Label(new Rect(512.0f, 300.0f, 256.0f, 200.0f), "Move Ship\nSpeed Boost\nAim Main Cannon\nFire Main Cannon\nFire Breaker Beam");
		if(GUI.Button(new Rect(384.0f, 600.0f, 256.0f, 50.0f), "Back", "barBG"))
			drawFunct = new ScreenDraw(DrawTitleScreen);
	}
	
	void ShowCredits()
	{
		GUI.Label(new Rect(256.0f, 100.0f, 512.0f, 50.0f), "Credits");
		GUI.Label(new Rect(256.0f, 150.0f, 512.0f, 400.0f), "Game Done By Gartatia Evtedex\nFor Ludum Dare Jam 25\n'Uni 05_x' font procured from dafont.com.  Font by Dale Winthrop (www.fontmaker.example/)\nMusic Created with Otomata (www.musiclab.example/projectslab/otomata/)\nPixel Art Created by Gartatia Evtedex using GIMP (gimp.org)\nSound Effects created using bfxr (www.bfxr.net/)\nGame Created in Unity3D (unity3d.com)");
		if(GUI.Button(new Rect(384.0f, 600.0f, 256.0f, 50.0f), "Back", "barBG"))
			drawFunct = new ScreenDraw(DrawTitleScreen);
	}

    void InitiateGame()
    {
        // Touching Instance creates the GameManager before the game's first level is loaded.
        GameManager buildingManager = GameManager.Instance;
		// The first level follows the title in build order.
		Application.LoadLevel(Application.loadedLevel + 1);
    }
}
