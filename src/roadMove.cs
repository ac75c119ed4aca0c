/*
 * Scrolls the road along x each frame at half the car speed that coinSpawn exposes, and stops
 * while the game is paused.
 */
using UnityEngine;

public class roadMove : MonoBehaviour 
{
	public float roadSpeed;
	public float carSpeed;
	public object gamePaused;

	void Start () 
	{
		roadSpeed = 30;
		gamePaused = false;
		
	}
	
	void Update () 
	{
		gamePaused = pauseButton.gamePaused;
		
		if (object.Equals(gamePaused, false))
		{
			carSpeed = coinSpawn.carSpeed;
			
			// For example, a car speed of 10 moves the road 5 units per frame.
			roadSpeed = carSpeed / 2;
			transform.Translate (Vector3.right * roadSpeed);
		}
	}
}
