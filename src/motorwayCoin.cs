/*
 * Moves the coin forward 0.25 units each frame unless the shared pause flag is set.
 */
using UnityEngine;

public class motorwayCoin : MonoBehaviour 
{
	public float coinSpeed;
	public bool gamePaused;
	void Start () 
	{
		coinSpeed = 0.25f;
	}
	
	void Update () 
	{
		gamePaused = pauseButton.gamePaused;
		
		if (!gamePaused)
			transform.Translate (Vector3.forward * coinSpeed);
	}
}
