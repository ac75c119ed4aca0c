/*
 * When this object reaches the wall named DestroyRoadWall, puts a fresh copy of the road at the
 * spawn point and removes the old one.
 */
using UnityEngine;

public class roadDestroy : MonoBehaviour 
{	
	public GameObject road;
	public Transform spawnPointMotorway;

	void OnTriggerEnter(Collider myTrigger)
	{	
		if(myTrigger.gameObject.name == "DestroyRoadWall")
		{
			GameObject newRoad = null;

			newRoad = (GameObject)Instantiate(road, spawnPointMotorway.position, road.transform.rotation); 
			newRoad.name = "Road/Sand Clone";
			
			// The copy is made before the destroy call, so the road template still exists while it
			// is copied.
			Destroy(road);
		}
	}
}
