/*
 * Destroys the object held in coin five seconds after this component starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyCoin : MonoBehaviour
{
    public GameObject coin;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(5);
        Destroy(coin);
    }
}
