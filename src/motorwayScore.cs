using UnityEngine;

public class motorwayScore : MonoBehaviour {

	public GUIText ScoreText;

	public static int score; //score

	public object finishedWaiting;

	// Use this for initialization
	public void Start()
	{
		score= 0;
		// Boxed bool; Update sets it false on the first frame and nothing here sets it true again.
		finishedWaiting= true; //initialise animation pause to true
	}

	
	// Update is called once per frame
	public void Update()
	{

		//reset finishedWaiting bool to false
		if(object.Equals(finishedWaiting, true))
			finishedWaiting= false;
	}

}
