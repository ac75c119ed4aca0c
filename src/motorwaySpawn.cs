using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns waves of one to three cars in distinct lanes, waiting spawnTime between waves, only after
/// the countdown and while not paused.
/// </summary>
public class motorwaySpawn : MonoBehaviour {

	//get spawn points as vectors
	public Transform spawnPoint01;
	public Transform spawnPoint02;
	public Transform spawnPoint03;
	public Transform spawnPoint04;
	public Transform spawnPoint05;
	public Transform spawnPoint06;
	public Transform spawnPoint07;
	public Transform spawnPoint08;
	public Transform spawnPoint09;
	public Transform spawnPoint10;

	public GameObject car1; //car object


	//get 7 cars
	public GameObject car2; //car object
	public GameObject car3; //car object
	public GameObject car4; //car object
	public GameObject car5; //car object
	public GameObject car6; //car object
	public GameObject car7; //car object

	public int car; //current car
	public int spawnPoint; //current spawnPoint
	public int previousSpawn; //previous spawn point
	public int previousSpawn2; //'2nd' previous spawn point

	public object finishedSpawn;

	public static int carCount;

	public float spawnTime;

	public GameObject carObj;
	public Transform spawnPointObj;
	public object playerReady;
	public int score;

	public bool gamePaused;
	
	// Use this for initialization
	public void Start()
	{
		finishedSpawn= true;
		carCount= 0;
		// 0 is outside the 1 to 10 range, so the first picks are never rejected against an empty
		// history.
		spawnPoint= 0;
	}

	 
	// Update is called once per frame
	public void Update()
	{
		playerReady= gameCountdown.playerReady; //get player ready bool
		// Wave size and gap follow coinSpawn.score, not motorwayScore.score.
		score= coinSpawn.score;
		gamePaused= pauseButton.gamePaused;
		
		if(object.Equals(playerReady, true) && !gamePaused){
			calculateSpawnTime(); //calculate spawn time
		
			if(score>= 10 && object.Equals(finishedSpawn, true)){ //score >= 10
				// finishedSpawn allows one wave at a time; it is cleared before spawning and set
				// true again only by spawnGap.
				finishedSpawn=false;
				spawnCar(); //spawn car
				spawnCar(); //spawn car
				spawnCar(); //spawn car
				StartCoroutine(spawnGap()); //spawn time gap
			}
		
			else if(score>= 3 && score< 10 && object.Equals(finishedSpawn, true)){ //score >= 3
						finishedSpawn=false;
						spawnCar(); //spawn car
						spawnCar(); //spawn car
						StartCoroutine(spawnGap()); //spawn time gap
		}
	
			else if(score<= 2 && object.Equals(finishedSpawn, true)){ //score <= 2
				finishedSpawn=false;
				spawnCar(); //spawn car
				StartCoroutine(spawnGap()); //spawn time gap
				}
		}
	}

	//spawn car function
	public void spawnCar() {
		// Order matters: pick numbers, move the shared spawnPointObj, choose the prefab, then
		// Instantiate reads both.
		randomizer(); //get random numbers
		calculateSpawn();
		calculateCar();
		// Every car takes car5's rotation whichever prefab is chosen.
		Instantiate(carObj, spawnPointObj.position, car5.transform.rotation); //spawn car
		carCount++; //add one to counter
		}

	//define random function
	public void randomizer() {

		// Keeping the last two lanes means the three cars of a wave land in three different lanes
		// out of ten.
		previousSpawn2= previousSpawn; //save spawnPoint from two spawns
		previousSpawn= spawnPoint; //save spawnPoint from one spawn

		// Integer Random.Range excludes the upper bound, giving 1 to 7 here and 1 to 10 below.
		car= Random.Range(1, 8); //random number between 1 and 7 for car
		spawnPoint= Random.Range(1, 11); //random number between 1 and 10 for spawn point

		//check if spawnPoint is the same as last spawnPoint and re-ranomise if so
		while(spawnPoint== previousSpawn || spawnPoint== previousSpawn2){
			spawnPoint= Random.Range(1, 11);
			}


	}


	//define spawnPoint Function (assign spawnPoint randomly)
	public void calculateSpawn() {
		if(spawnPoint== 1){ //if spawnPoint was 1
			// spawnPointObj itself is moved, so anything reading that transform sees the new lane.
			spawnPointObj.position= spawnPoint01.position; //override position of this with spawnPoint01
		}
		else if(spawnPoint== 2){ //if spawnPoint was 2
			spawnPointObj.position= spawnPoint02.position; //override position of this with spawnPoint02
		}
		else if(spawnPoint== 3){ //if spawnPoint was 3
			spawnPointObj.position= spawnPoint03.position; //override position of this with spawnPoint03
		}
		else if(spawnPoint== 4){ //if spawnPoint was 4
			spawnPointObj.position= spawnPoint04.position; //override position of this with spawnPoint04
		}
		else if(spawnPoint== 5){ //if spawnPoint was 5
			spawnPointObj.position= spawnPoint05.position; //override position of this with spawnPoint05
		}
		else if(spawnPoint== 6){ //if spawnPoint was 6
			spawnPointObj.position= spawnPoint06.position; //override position of this with spawnPoint06
		}
		else if(spawnPoint== 7){ //if spawnPoint was 7
			spawnPointObj.position= spawnPoint07.position; //override position of this with spawnPoint07
		}
		else if(spawnPoint== 8){ //if spawnPoint was 8
			spawnPointObj.position= spawnPoint08.position; //override position of this with spawnPoint08
		}
		else if(spawnPoint== 9){ //if spawnPoint was 9
			spawnPointObj.position= spawnPoint09.position; //override position of this with spawnPoint09
		}
		else if(spawnPoint== 10){ //if spawnPoint was 10
			spawnPointObj.position= spawnPoint10.position; //override position of this with spawnPoint10
		}
	}

	//define car spawn Function (assign car randomly)
	public void calculateCar() {
		if(car== 1){ 
			carObj= car1; //change car
		}
		else if(car== 2){ 
			carObj= car2; 
		}
		else if(car== 3){ 
			carObj= car3; 
		}
		else if(car== 4){ 
			carObj= car4; 
		}
		else if(car== 5){ 
			carObj= car5; 
		}
		else if(car== 6){ 
			carObj= car6;
		}
		else if(car== 7){ 
			carObj= car7; 
		}
	}


	//gap between spawns function
	public IEnumerator spawnGap() {
		// spawnTime is read when the wait starts; a change during the wait applies to the next
		// gap.
		yield return new WaitForSeconds (spawnTime); //use speed of incoming car to make less frequent spawn time
		finishedSpawn=true; //restart spawn function
	}
	

	//define spawnTime function
	public void calculateSpawnTime() {
		// For example score 4 gives 1.2 seconds; above 15 no branch matches and the last value
		// stays.
		if(score<= 3){
			spawnTime= 1.4f;
		}
		else if(score<= 5){
			spawnTime= 1.2f;
		}
		else if(score<= 10){
			spawnTime= 1.0f;
		}
		else if(score<= 15){
			spawnTime= 0.8f;
		}
	}
	
}
