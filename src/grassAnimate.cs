/*
 * Cycles this object's material through eight textures as a looping animation. Each frame, Update
 * copies the shared step delay from motorwaySpeed and the pause flag from pauseButton. When no
 * cycle is running and the game is not paused, it starts textureOne. Each step coroutine waits one
 * delay, sets its texture, then starts the next step. The last step sets finishedWaiting again, so
 * a later Update begins a new cycle.
 */
using UnityEngine;
using System.Collections;

public class grassAnimate : MonoBehaviour
{
	// define the textures to be changed
	public Texture Motorway1;
	public Texture Motorway2;
	public Texture Motorway3;
	public Texture Motorway4;
	public Texture Motorway5;
	public Texture Motorway6;
	public Texture Motorway7;
	public Texture Motorway8;
		
	public bool	finishedWaiting= true; //initialise animation pause to true

	//to get public speed variable from 'motorwaySpeed' script
	public object timeBetween;

	public bool trafficStart= true;

	public bool gamePaused;

	
	// Update is called once per frame
	public void Update()
	{		
		var start= true;

		timeBetween= motorwaySpeed.timeBetween; //get speed variable from 'motorwaySpeed' script

		gamePaused= pauseButton.gamePaused;

		//start motorway animation
		if(finishedWaiting== start && !gamePaused){ 
			StartCoroutine(textureOne());

			// Cleared at once so later frames cannot start a second, overlapping chain; only
			// textureEight sets it back.
			finishedWaiting= false;
		}
	}

	//animate and loop
	public IEnumerator textureOne() {
	// The cast needs timeBetween to hold a boxed float. Each step reads the value current at that
	// moment, so a speed change takes effect mid-cycle.
	yield return new WaitForSeconds((float)timeBetween);
	renderer.material.mainTexture= Motorway1;
	StartCoroutine(textureTwo());
	}

	public IEnumerator textureTwo() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway2;
		StartCoroutine(textureThree());
	}

	public IEnumerator textureThree() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway3;
		StartCoroutine(textureFour());
	}

	public IEnumerator textureFour() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway4;
		StartCoroutine(textureFive());
	}

	public IEnumerator textureFive() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway5;
		StartCoroutine(textureSix());
	}

	public IEnumerator textureSix() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway6;
		StartCoroutine(textureSeven());
	}

	public IEnumerator textureSeven() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway7;
		StartCoroutine(textureEight());
	}

	public IEnumerator textureEight() {
		yield return new WaitForSeconds((float)timeBetween);
		renderer.material.mainTexture= Motorway8;
		// At a delay of 0.15, one full cycle takes 8 × 0.15 = 1.2 seconds before Update can
		// restart it.
		finishedWaiting= true;
	}

}
