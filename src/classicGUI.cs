/*
 * Shows the end-of-round menu and saves progress. Start places the score text and reads the saved
 * best score and coin total from PlayerPrefs, and Update copies static game-state flags every
 * frame. After a car hit or wall hit, OnGUI draws two buttons. Both save the score if it beats the
 * best, add it to the coin total, clear the shared statics and then load scene 0 or scene 1.
 */
using UnityEngine;

public class classicGUI : MonoBehaviour {
    public GUIStyle menuStyle;
    public System.Boolean canMove;
    public System.Boolean wallMove;
    public System.Boolean carHit;
    public int score;
    public int prevScore;
    public int totalCoins;
    public GUIText scoreText;
    public int totalWidth;
    public int totalHeight;
    public int tenthWidth;
    public int tenthHeight;
    public int zeroWidth;
    public int zeroHeight;
    public GUIText gameText;

    // Use this for initialization
    void Start()
    {
        // The sizes must be computed first, because the offset below is built from them.
        calculateSizes();
        scoreText.material.color = Color.black;
        // zeroWidth is always 0, so at 1280 by 720 the offset is (-384, 288).
        scoreText.pixelOffset = new Vector2((zeroWidth - (tenthWidth * 3)), (tenthHeight * 4));
        // PlayerPrefs.GetInt returns 0 for a key that has never been saved.
        totalCoins = PlayerPrefs.GetInt("Total Coins");
        prevScore = PlayerPrefs.GetInt("Classic Score");
    }

    void Update() {
        canMove = gameCountdown.playerMove;
        wallMove = wallDetect.wallHit;
        carHit = carDetect.carHit;
        score = coinDetect.score;
    }

    void OnGUI()
    {
        //UI stuff
        int centerX = Screen.width / 2;
        // At 1280 by 720, centerX is 640, centerY 240, menuWidth 640 and menuHeight 180, so the
        // left button starts at x 320 and the right at 640, each 320 wide at y 420.
        int centerY = Screen.height / 3;
        int menuWidth = Screen.width / 2;
        int menuHeight = Screen.height / 4;
        //Label Button
        if (carHit == true || wallMove == true)
        {
            if (GUI.Button(new Rect(centerX - (menuWidth / 2), centerY + menuHeight, menuWidth / 2, menuHeight), "Return to Menu", menuStyle))
            {
                // The stored best only ever rises.
                if (score > prevScore)
                {
                    PlayerPrefs.SetInt("Classic Score", score);
                }
                // Coins are added every round, whatever the best score is.
                totalCoins = score + totalCoins;
                PlayerPrefs.SetInt("Total Coins", totalCoins);
                gameText.text = "Loading";
                // Static fields keep their values across a level load, so they are cleared here by
                // hand.
                carDetect.carHit = false;
                wallDetect.wallHit = false;
                gameCountdown.playerMove = false;
                coinDetect.score = 0;
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect(centerX - (menuWidth / 2) + menuWidth / 2, centerY + menuHeight, menuWidth / 2, menuHeight), "Restart", menuStyle))
            {
                if (score > prevScore)
                {
                    PlayerPrefs.SetInt("Classic Score", score);
                }
                totalCoins = score + totalCoins;
                PlayerPrefs.SetInt("Total Coins", totalCoins);
                gameText.text = "Loading";
                carDetect.carHit = false;
                wallDetect.wallHit = false;
                gameCountdown.playerMove = false;
                coinDetect.score = 0;
                Application.LoadLevel(1); 
            }
        }
    }
    
    /// <summary>
    /// The sizes reflect the screen only at the moment of the call.
    /// </summary>
    public void calculateSizes() {
        totalHeight = Screen.height;
        totalWidth = Screen.width;
        tenthHeight = totalHeight / 10;
        tenthWidth = totalWidth / 10;
        zeroHeight = totalHeight - totalHeight;
        zeroWidth = totalWidth - totalWidth;
    }
}
