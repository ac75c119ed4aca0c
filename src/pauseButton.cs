/*
 * Draws a pause/play toggle in the top-right corner and, while paused, two buttons that return to
 * the menu or restart the current mode. The static gamePaused flag is read by other scripts to
 * freeze movement. Start picks the scene number to restart from which mode flag is set. Both menu
 * buttons reset shared statics and clear the pause flag before loading a scene.
 */
using UnityEngine;

public class pauseButton : MonoBehaviour 
{
	public Texture btnTexture;
	public Texture co;
	public Texture playButton;
	public static bool gamePaused;
	
	public GUIText gameText;
	
	public int totalWidth;
	public int totalHeight;

	public GUIStyle menuStyle;
	public int btnX;
	public int btnY;
	public int btnW;
	public int btnH;

	public bool classic;
	public bool motorway;
	public bool hillClimb;
	public int level;

	public void Start()
	{
		bool isTrue = true;
		totalHeight = Screen.height;
		totalWidth = Screen.width;
		
		btnTexture = co;

		btnX = Screen.width/2;
		btnY = Screen.height/3;
		btnW = Screen.width/2;
		btnH = Screen.height/4;

		// Mode flags are checked in this order. If none is set, level keeps its default of 0, so
		// Restart would load scene 0.
		if (classic == isTrue)
			level = 1;
		else if (motorway == isTrue)
			level = 2;
		else if (hillClimb == isTrue)
			level = 4;

	}

	public void Update()
	{

	}

	void OnGUI()
	{
		bool isTrue = true;
		//pause button
		if (gamePaused == false) 
		{
			// The button is 150x150, drawn as a plain label at the right edge with its texture
			// swapped between the pause and play images.
			if(GUI.Button(new Rect(totalWidth-150, 10, 150, 150), btnTexture, "label"))
			{
				Debug.Log( "Paused" );
				gamePaused = true;
				gameText.text = "Paused";
				btnTexture = playButton;
			}
		}

		if (gamePaused == isTrue) 
		{
			if (GUI.Button(new Rect(totalWidth - 150, 10, 150, 150), btnTexture, "label"))
			{
				Debug.Log( "Play" );
				gamePaused = false;
				gameText.text = "";
				btnTexture = co;
			}

			if (GUI.Button(new Rect(btnX - btnW / 2, btnY + btnH, btnW/2, btnH), "Return to Menu", menuStyle))
			{
				// Clears the pause flag as well, because gamePaused is static and would otherwise
				// still be true in the next scene.
				carDetect.carHit = false;
				wallDetect.wallHit = false;
				gameCountdown.playerMove = false;
				coinDetect.score = 0;
				gamePaused = false;
				gameText.text = "Loading";
				Application.LoadLevel(0);
			}

			if (GUI.Button(new Rect(btnX - btnW / 2 + btnW/2, btnY + btnH, btnW/2, btnH), "Restart", menuStyle))
			{
				carDetect.carHit = false;
				wallDetect.wallHit = false;
				gameCountdown.playerMove = false;
				coinDetect.score = 0;
				gamePaused = false;
				gameText.text = "Loading";
				Application.LoadLevel(level);
			}
		}
	}
}
