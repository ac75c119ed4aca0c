/*
 * Creates one road at the spawn point on start, and removes this object on any collision.
 */
using UnityEngine;

public class spawnRoad : MonoBehaviour
{

	public Transform spawnPointMotorway;	
	public GameObject road;	
	
	void Start ()
	{
		Instantiate(road, spawnPointMotorway.position, road.transform.rotation); 	
	}

	void Update ()
	{
		
	}

	void OnCollisionEnter(Collision collision)
	{
		// Any collision at all triggers removal; the other object is not checked.
		Destroy (gameObject);
		Debug.Log ("RemovedCar");
	}
}
