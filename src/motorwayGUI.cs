/*
 * Shows the game-over buttons for the motorway mode. Each frame, Update copies the shared static
 * flags and the score into fields. Once a car hit or wall hit is flagged, OnGUI offers two
 * buttons: one returns to the menu (scene 0) and the other restarts the mode (scene 2). Both
 * buttons first update the stored best score and coin total, then reset shared statics so the next
 * scene starts clear.
 */
using UnityEngine;

public class motorwayGUI : MonoBehaviour 
{
	public GUIStyle menuStyle;

	public GUIText scoreText;
	public GUIText gameText;

	public object canMove;
	public object wallMove;
	public object carHit;
	public int score;
	public int totalCoins;
	public int prevScore;
	public int totalWidth;
	public int totalHeight;
	public int tenthWidth;
	public int tenthHeight;
	public int zeroWidth;
	public int zeroHeight;

	void Start () 
	{
		calculateSizes ();
		gameText.material.color = Color.black;
		scoreText.material.color = Color.black;

		// This offset is negative. For example, a width of 800 gives an x offset of -240.
		scoreText.pixelOffset = new Vector2(zeroWidth - (tenthWidth * 3), tenthHeight * 4);

		totalCoins = PlayerPrefs.GetInt ("Total Coins");
		prevScore = PlayerPrefs.GetInt ("Motorway Score");
	}
	
	void Update () 
	{
		canMove = gameCountdown.playerMove;
		wallMove = wallDetect.wallHit;
		carHit = carDetectMotorway.carHit;
		score = coinSpawn.score;
	}

	void OnGUI()
	{
		int middleScreenWidth = Screen.width / 2;
		int middleScreenHeight = Screen.height / 3;
		int startButtonWidth = Screen.width / 2;
		int startButtonHeight = Screen.height / 4;

		// The flags are held as object, so this is true only when the stored value is a boxed bool
		// equal to true.
		if (object.Equals(carHit, true) || object.Equals(wallMove, true)) 
		{
			// On an 800x600 screen this button is 200x150 at (200, 350), and Restart sits beside
			// it at (400, 350).
			if (GUI.Button(new Rect(middleScreenWidth - startButtonWidth / 2, middleScreenHeight + startButtonHeight, startButtonWidth / 2, startButtonHeight), "Return to Menu", menuStyle))
			{
				// The best score is overwritten only when this run beats it. The score is always
				// added to the coin total.
				if (score > prevScore)
					PlayerPrefs.SetInt ("Motorway Score", score);
				totalCoins = score + totalCoins;
				PlayerPrefs.SetInt ("Total Coins", totalCoins);
				
				gameText.text = "Loading";
				
				carDetectMotorway.carHit = false;
				wallDetect.wallHit = false;
				gameCountdown.playerMove = false;
				coinDetect.score = 0;

				Application.LoadLevel(0);
			}

			if (GUI.Button(new Rect(middleScreenWidth - startButtonWidth / 2 + startButtonWidth / 2, middleScreenHeight + startButtonHeight, startButtonWidth / 2, startButtonHeight), "Restart", menuStyle))
			{
				if (score > prevScore)
					PlayerPrefs.SetInt ("Motorway Score", score);
				totalCoins = score + totalCoins;
				PlayerPrefs.SetInt ("Total Coins", totalCoins);
				
				gameText.text = "Loading";
				
				// Restart resets only the car-hit and movement flags before reloading scene 2.
				carDetectMotorway.carHit = false;
				gameCountdown.playerMove = false;
				
				Application.LoadLevel(2);
			}
		}
	}

	public void calculateSizes()
	{
		totalHeight = Screen.height;
		totalWidth = Screen.width;
		tenthHeight = totalHeight / 10;
		tenthWidth = totalWidth / 10;
		zeroHeight = totalHeight - totalHeight;
		zeroWidth = totalWidth - totalWidth;
	}
}
