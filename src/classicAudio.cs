using UnityEngine;

public class classicAudio : MonoBehaviour {
    public AudioSource classicMusic;

	// Use this for initialization
	void Start () {
        // Music starts once per scene load; nothing here stops or replays it.
        classicMusic.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
