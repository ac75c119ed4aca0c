/*
 * Places one coin at random spawn points and scores it when a motorway car's trigger reaches it.
 * Update mirrors the hit, countdown and pause flags from carDetectMotorway, gameCountdown and
 * pauseButton. While play is live, it scores any pending gotCoin set by OnTriggerEnter. Once the
 * last spawn cycle has ended, it runs calculateSpawn, spawnCoin and spawnGap in turn, and spawnGap
 * reopens spawning eight seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class coinSpawn : MonoBehaviour
{
    public GameObject coin;
    public Transform spawnPointObj;
    public object spawnPoint;
    public Transform spawnPoint01;
    public Transform spawnPoint02;
    public Transform spawnPoint03;
    public Transform spawnPoint04;
    public Transform spawnPoint05;
    public Transform spawnPoint06;
    public Transform spawnPoint07;
    public Transform spawnPoint08;
    public Transform spawnPoint09;
    public Transform spawnPointOff;
    /// <summary>
    /// True only between spawn cycles: Update clears it and spawnGap sets it again.
    /// </summary>
    public bool finishedSpawn = true;
    public GUIText scoreText;
    /// <summary>
    /// Static, so score and carSpeed are shared across instances and readable by other classes;
    /// Start resets both.
    /// </summary>
    [System.NonSerialized]
    public static int score = 0;
    public object gotCoin;
    public AudioSource scoreSound;
    public object playerReady;
    public object carHit;
    public bool gamePaused;
    [System.NonSerialized]
    public static float carSpeed = 0.2f;

    public virtual void Start()
    {
        score = 0;
        // Replaces the 0.2 initialiser, so a run starts at 0.3 and gains 0.025 per coin, e.g. 0.4
        // after four coins.
        carSpeed = 0.3f;
    }

    public virtual void Update()
    {
        bool readyToSpawn = true;
        carHit = carDetectMotorway.carHit;
        playerReady = gameCountdown.playerReady;
        gamePaused = pauseButton.gamePaused;
        // While paused or before the countdown ends, a pending gotCoin stays true and is scored
        // after play resumes.
        if (!gamePaused && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(playerReady, true))
        {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(gotCoin, true))
            {
                gotCoin = false;
                scoreSound.Play();
                score++;
                carSpeed += 0.025f;
                scoreText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score: ", score);
            }

            // readyToSpawn is always true, so this only tests that finishedSpawn is true.
            if (finishedSpawn == readyToSpawn)
            {
                finishedSpawn = false;
                calculateSpawn();
            }
        }
    }

    public virtual void OnTriggerEnter(Collider myTrigger)
    {
        // Only the five car clone names count, and only while carHit is false.
        if (myTrigger.gameObject.name == "motorwayCar1(Clone)" || myTrigger.gameObject.name == "motorwayCar2(Clone)" || myTrigger.gameObject.name == "motorwayCar3(Clone)" || myTrigger.gameObject.name == "motorwayCar4(Clone)" || myTrigger.gameObject.name == "motorwayCar5(Clone)")
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carHit, false))
            {
                gotCoin = true;
                // Moves the coin to spawnPointOff until the next spawn places it again.
                coin.transform.position = spawnPointOff.position;
            }
    }

    public virtual void calculateSpawn()
    {
        // Range with int arguments excludes the maximum, giving 1 to 10; a roll of 10 matches no
        // branch, so spawnPointObj keeps its previous position.
        spawnPoint = UnityEngine.Random.Range(1, 11);
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 1))
            spawnPointObj.position = spawnPoint01.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 2))
            spawnPointObj.position = spawnPoint02.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 3))
            spawnPointObj.position = spawnPoint03.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 4))
            spawnPointObj.position = spawnPoint04.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 5))
            spawnPointObj.position = spawnPoint05.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 6))
            spawnPointObj.position = spawnPoint06.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 7))
            spawnPointObj.position = spawnPoint07.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 8))
            spawnPointObj.position = spawnPoint08.position;
        else
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(spawnPoint, 9))
            spawnPointObj.position = spawnPoint09.position;
        spawnCoin();
    }

    public virtual void spawnCoin()
    {
        coin.transform.position = spawnPointObj.position;
        StartCoroutine_Auto(spawnGap());
    }

    public virtual IEnumerator spawnGap()
    {
        // The coin holds its spot for these eight seconds, whether collected or not.
        yield return new WaitForSeconds(8);
        finishedSpawn = true;
    }
}
