using UnityEngine;

public class classicMultiplayer : MonoBehaviour {
    public System.Boolean wallHit;
    public System.Boolean hit;
    public int score;
    public int newScore;
    public GUIText gameText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        wallHit = wallDetect.wallHit;
        score = coinDetect.score;
        if (wallHit == true) {
            // Sent to every peer, this one included, on every frame while wallHit stays true.
            networkView.RPC("playerCrashed", RPCMode.All, wallHit);
        }
        // Once the score reaches 10, it is broadcast every frame.
        if (score >= 10) {
            networkView.RPC("scoreCheck", RPCMode.All, score);
        }
	}
    [RPC]
    void playerCrashed (System.Boolean otherHit) {
        // The crash reaches the crashed peer too: there it loses, and where no crash happened it wins.
        if (wallHit == true && otherHit == true) {
            gameText.text = "You Lose!";
        } else if (wallHit == false && otherHit == true) {
            gameText.text = "You Win!";
        }
    }
    [RPC]
    void scoreCheck(int score) {
        newScore = score;
        if (this.score >= newScore) {
            gameText.text = "You Win!";
        } else {
            gameText.text = "You Lose!";
        }
    }
}
