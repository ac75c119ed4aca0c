using UnityEngine;

public class wheelSpin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins about the local x axis at 100 degrees per second, whatever the frame rate.
        this.transform.Rotate(Vector3.right * (100 * Time.deltaTime));
	}
}
