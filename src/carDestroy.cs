/*
 * Destroys the assigned car object once this object's trigger meets a collider named DestroyWall.
 */
using UnityEngine;

public class carDestroy : MonoBehaviour {
    public GameObject car;
    public float destroyTime;
    public int carCount;
    
    void OnTriggerEnter(Collider myTrigger){
        if (myTrigger.gameObject.name == "DestroyWall") {
            Destroy(car);
        }
    }
}
