/*
 * Spawns the player's car for the race scene. Offline, it creates the car model saved as "Current
 * Car" at the first spawn point. As network server, it creates the first multiplayer car there.
 * When this instance connects as a client, the connection callback creates the second multiplayer
 * car at the second spawn point.
 */
using UnityEngine;

public class spawnPlayer : MonoBehaviour
{	
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car1aMultiplayer;
	public GameObject car1bMultiplayer;
	public Transform spawnPoint01;
	public Transform spawnPoint02;
	public object carSelection;
	public bool joiningGame;
	
	void Start ()
	{
		bool isTrue = true;
		// Stored as a boxed int, so the comparisons below match only the values 1 to 5. A missing
		// key reads as 0, and 0 spawns nothing.
		carSelection = PlayerPrefs.GetInt("Current Car");
		joiningGame = true;

		// The offline check comes first. The server branch runs only if the first did not already
		// clear joiningGame.
		if (joiningGame == isTrue && ! Network.isServer && ! Network.isClient)
		{
			spawnSinglePlayer ();
			joiningGame = false;
		}
		if (joiningGame == isTrue && Network.isServer)
		{
			spawnMultiPlayer1 ();
			joiningGame = false;
		}
	}

	/// <summary>
	/// Unity calls this when the client connects, so the client's car is created here rather than
	/// in Start.
	/// </summary>
	void OnConnectedToServer()
	{
		spawnMultiPlayer2 ();
	}

	public void spawnSinglePlayer()
	{
		if (object.Equals(carSelection, 1))
			Instantiate(car1, spawnPoint01.position, Quaternion.identity);
		else if (object.Equals(carSelection, 2))
			Instantiate(car2, spawnPoint01.position, Quaternion.identity);
		else if (object.Equals(carSelection, 3))
			Instantiate(car3, spawnPoint01.position, Quaternion.identity);
		else if (object.Equals(carSelection, 4))
			Instantiate(car4, spawnPoint01.position, Quaternion.identity);
		else if (object.Equals(carSelection, 5))
			Instantiate(car5, spawnPoint01.position, Quaternion.identity);
	}

	public void spawnMultiPlayer1()
	{
		// Group 0 is the network group passed to Network.Instantiate for both multiplayer cars.
		Network.Instantiate(car1aMultiplayer, spawnPoint01.position, transform.rotation, 0);
	}

	public void spawnMultiPlayer2()
	{
		Network.Instantiate(car1bMultiplayer, spawnPoint02.position, transform.rotation, 0);
	}
}
