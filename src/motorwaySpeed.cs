using UnityEngine;

public class motorwaySpeed : MonoBehaviour {

	public int score; //initialise score
	public int carCount;
	/// <summary>
	/// 0.2 holds only until the first Update, which overwrites it every frame.
	/// </summary>
	public static float timeBetween= 0.2f; //public speed variable for all scripts
	public static int aiCarSpeed= 10; //public speed variable for all scripts
	
	// Update is called once per frame
	public void Update()
	{
		score= coinSpawn.score; //get score variable from coin script

		//speed increases as score increases
		if(score< 3){ //score < 3
			timeBetween= 0.15f;
		}
		else if(score>= 3 && score< 5){ //score < 5
			timeBetween= 0.125f;
		}
		else if(score>= 5 && score< 8){ //score < 8
			timeBetween= 0.1f;
		}
		else if(score>= 8 && score< 11){ //score < 11
			timeBetween= 0.075f;
		}
		else if(score>= 11 && score< 14){ //score < 14
			timeBetween= 0.05f;
		}
		else if(score>= 14 && score< 17){ //score < 17
			timeBetween= 0.025f;
		}
		else if(score>= 17 && score< 20){ //score < 20
			timeBetween= 0.01f;
		}
		else{ //score >= 20
			timeBetween= 0.01f;
		}
	}
}
