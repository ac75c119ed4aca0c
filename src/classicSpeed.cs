/*
 * Picks the player's speed from the saved car choice and then raises it by one on each frame in
 * which coinDetect.score has risen.
 */
using UnityEngine;

public class classicSpeed : MonoBehaviour {
    public static int playerSpeed = 25;
    public static int aiCarSpeed = 10;
    public int score;
    public int oldScore;
    public System.Object carSelection;
    public float statSpeed;

    // Use this for initialization
    void Start() {
        // A missing key gives 0, so no branch matches and the static speed keeps the value it
        // already held.
        carSelection = PlayerPrefs.GetInt("Current Car");
        score = coinDetect.score;
        if (object.Equals(carSelection, 1)) {
            playerSpeed = 20;
        } else if (object.Equals(carSelection, 2)) {
            playerSpeed = 25;
        } else if (object.Equals(carSelection, 3)) {
            playerSpeed = 20;
        } else if (object.Equals(carSelection, 4)) {
            playerSpeed = 30;
        } else if (object.Equals(carSelection, 5)) {
            playerSpeed = 25;
        }
    }

    void Update() {
        oldScore = score;
        score = coinDetect.score; 
        // Only one step per frame is added, even if the score jumps by more.
        if (score > oldScore) {
            playerSpeed++;
        }
    }
}
