/*
 * Shows the final score over a full-screen texture, with a button back to scene 0. Start copies
 * the score before destroying the persistent GameManager, so the next access to Instance creates a
 * fresh one with zero score.
 */
using UnityEngine;

public class GameOverScreen : MonoBehaviour 
{
    public Texture2D gameOverScreen;
	int finalScore;
    GUISkin skin;

    void Start()
    {
        finalScore = GameManager.Instance.CurrentScore;
        Destroy(GameManager.Instance.gameObject);
        skin = Resources.Load("BroGUISkin") as GUISkin;
        Screen.showCursor = true;
    }

	void OnGUI()
	{
        GUI.skin = skin;
		UIScaler.ScaleUI();
        GUI.DrawTexture(new Rect(0.0f, 0.0f, 1024.0f, 768.0f), gameOverScreen);
		GUI.Label(new Rect(256.0f, 512.0f, 512.0f, 50.0f), "Final Score:", "barBG");
		GUI.Label(new Rect(256.0f, 562.0f, 512.0f, 50.0f), string.Empty + finalScore, "barBG");
		if(GUI.Button(new Rect(384.0f, 700.0f, 256.0f, 50.0f), "Back To Tile", "barBG"))
			Application.LoadLevel(0);
	}
}
