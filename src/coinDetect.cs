/*
 * Spins the coin. When one of the five named player car clones enters its trigger, it plays a
 * sound, raises the shared static score, shows it and moves the coin to a random spot.
 */
using UnityEngine;

public class coinDetect : MonoBehaviour
{

    public GUIText ScoreText;
    /// <summary>
    /// The score is static, so other classes read it and classicGUI resets it.
    /// </summary>
    public static int score;
    public AudioSource scoreSound;

    void Update()
    {
        this.transform.Rotate(Vector3.right * (25 * Time.deltaTime));
    }

    void OnTriggerEnter(Collider myTrigger)
    {
        if (myTrigger.gameObject.name == "classicCar1(Clone)" || myTrigger.gameObject.name == "classicCar2(Clone)" || myTrigger.gameObject.name == "classicCar3(Clone)" || myTrigger.gameObject.name == "classicCar4(Clone)" || myTrigger.gameObject.name == "classicCar5(Clone)")
        {
            scoreSound.Play();
            score++;
            ScoreText.text = "Score: " + score + "";
            // The integer Random.Range excludes its maximum, so x and z fall in 10 to 139.
            int xCoin = Random.Range(10, 140);
            int yCoin = 4;
            int zCoin = Random.Range(10, 140);
            this.transform.position = new Vector3(xCoin, yCoin, zCoin);
        }
    }
}
