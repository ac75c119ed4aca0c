/*
 * Spawns one networked player per instance: the server creates the first prefab at the first spawn
 * point, and a client creates the second prefab at the second spawn point.
 */
using UnityEngine;

public class spawnPlayerMultiplayer : MonoBehaviour
{
	public GameObject playerPrefab01;	
	public GameObject playerPrefab02;	
	public Transform spawnPoint01;	
	public Transform spawnPoint02;
	public bool joiningGame;
	void Start ()
	{
		joiningGame = true;
	}

	void Update()
	{
		bool isTrue = true;

		// Update checks the network role each frame until it is known. After the first spawn,
		// joiningGame is false, so no second car is spawned.
		if (Network.isServer && joiningGame == isTrue)
		{
			spawnRedMultiPlayer();
			joiningGame = false;
		}
		else if (Network.isClient && joiningGame == isTrue)
		{
			spawnBlueMultiPlayer();
			joiningGame = false;
		}
	}

	public void spawnRedMultiPlayer()
	{
		Network.Instantiate(playerPrefab01, spawnPoint01.position, Quaternion.identity, 0);
	}

	public void spawnBlueMultiPlayer()
	{
		Network.Instantiate(playerPrefab02, spawnPoint02.position, Quaternion.identity, 0);
	}
}
