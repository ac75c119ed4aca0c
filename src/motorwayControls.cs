using UnityEngine;

public class motorwayControls : MonoBehaviour {

	//define player
	public GameObject player;
	public object carHit;
	public bool gamePaused;
	
	// Update is called once per frame
	public void Update()
	{
		var start= true;
		// carHit is boxed; the Equals(false) checks below block movement when it is true and also
		// while it is null.
		carHit= carDetectMotorway.carHit;
		gamePaused= pauseButton.gamePaused;
		
		//define left and right bools
		var steerLeft= touchSteer.steerLeft;
		var steerRight= touchSteer.steerRight;
		
		//if player steps to the left and does not collide, then player can move left
		if(steerLeft== start){
			// A step is taken only while x is above 52.5, so one 0.4 step can end up to 0.4 past
			// the limit.
			if(!(player.transform.position.x <= 52.5f) && object.Equals(carHit, false) && !gamePaused){ //is player more than minimum value? && no car collision? && game not paused?
				player.transform.Translate(Vector3.left * 0.4f);
			}
		}
				
		//else if player steps to the right and does not collide, then player can move right
		if(steerRight== start){ 
			// Same rule on the right: x may end up to 0.4 beyond 97.5.
			if(!(player.transform.position.x >= 97.5f) && object.Equals(carHit, false) && !gamePaused){ //is player less than maximum value? && no car collision? && game not paused?
				player.transform.Translate(Vector3.right * 0.4f);
			}
		}
		
	}
}
