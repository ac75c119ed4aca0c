/*
 * Signals game over when one of five cloned cars enters this trigger, playing a crash sound and
 * setting a shared static flag.
 */
using UnityEngine;

public class wallDetect : MonoBehaviour
{


    public GUIText GameText;
    public static bool wallHit;

    public AudioSource wallCrash;

    void OnTriggerEnter(Collider myTrigger)
    {
       
        // Matches exact instance names, so renamed or non-clone cars pass through unnoticed.
        if (myTrigger.gameObject.name == "classicCar1(Clone)" ||
            myTrigger.gameObject.name == "classicCar2(Clone)" ||
            myTrigger.gameObject.name == "classicCar3(Clone)"||
            myTrigger.gameObject.name == "classicCar4(Clone)"||
            myTrigger.gameObject.name == "classicCar5(Clone)"
            )
        {
            wallCrash.Play();
            wallHit = true;
            GameText.text = "Game Over!";

        }

    }

}
