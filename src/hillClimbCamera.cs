/*
 * Each frame, keeps the camera at a fixed offset from the car position published by
 * hillClimbControls.
 */
using UnityEngine;

public class hillClimbCamera : MonoBehaviour 
{
	public float carX;
	public float carY;
	void Update () 
	{
		carX = System.Convert.ToSingle(hillClimbControls.carX);
		carY = System.Convert.ToSingle(hillClimbControls.carY);

		// The camera sits 250 units below the car on x and 150 below on y. For example, a car at
		// (1000, 400) puts the camera at (750, 250).
		float xPos = carX - 250;
		Vector3 position = transform.position;
		position.x = xPos;
		transform.position = position;

		float yPos = carY - 150;
		position = transform.position;
		position.y = yPos;
		transform.position = position;
	}
}
