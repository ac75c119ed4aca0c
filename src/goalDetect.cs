/*
 * Shows "Goal!" when a collider named Football enters this trigger.
 */
using UnityEngine;

public class goalDetect : MonoBehaviour
{
	public GUIText GameText;
	void OnTriggerEnter(Collider myTrigger)
	{
		if(myTrigger.gameObject.name == "Football")
		{
			Debug.Log("Goal!");
	
			GameText.text = "Goal!";
			
		}
		
	}
}
