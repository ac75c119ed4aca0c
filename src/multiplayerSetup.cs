/*
 * Shows a Ready button until it is pressed, then keeps the shared ready flag in step across the
 * network view.
 */
using UnityEngine;

public class multiplayerSetup : MonoBehaviour 
{
	public GUIStyle menuStyle;
	public static bool playersReady;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
	}

	void OnGUI()
	{
		int middleScreenWidth = Screen.width / 2;
		int middleScreenHeight = Screen.height / 3;
		int startButtonWidth = Screen.width / 2;
		int startButtonHeight = Screen.height / 4;

		if (playersReady == false)
		{
			if (GUI.Button(new Rect(middleScreenWidth - startButtonWidth / 2, middleScreenHeight, startButtonWidth, startButtonHeight), "Ready", menuStyle))
			{
				playersReady = true;
			}
		}
	}

	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		// In legacy networking, the same Serialize call writes the flag when the stream is writing
		// and reads it otherwise.
		stream.Serialize(ref playersReady);
	}
}
