/// <summary>
/// Applies the same hit counting as carDetect, but only cars whose names end in "(Clone)" count,
/// and the static carHit, boxed as an object, is reset to false in Start so a new run starts clear.
/// </summary>
[System.Serializable]
public class carDetectMotorway : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText GameText;
    public static object carHit;
    public UnityEngine.AudioSource crashSound;
    public int statStrength;
    public object crashFinished;
    public int carSelection;
    public virtual void Start()
    {
        crashFinished = true;
        carHit = false;
        GameText = UnityEngine.GameObject.Find("GameText").guiText;
        carSelection = UnityEngine.PlayerPrefs.GetInt("Current Car");
        // The mapping gives 1, 1, 2, 2 and 3 hits for cars 1 to 5.
        if(carSelection == 1)
            statStrength = 1;
        else if(carSelection == 2)
            statStrength = 1;
        else if(carSelection == 3)
            statStrength = 2;
        else if(carSelection == 4)
            statStrength = 2;
        else if(carSelection == 5)
            statStrength = 3;
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider myTrigger)
    {
        if(myTrigger.gameObject.name == "Car1(Clone)" || myTrigger.gameObject.name == "Car2(Clone)" || myTrigger.gameObject.name == "Car3(Clone)" || myTrigger.gameObject.name == "Car4(Clone)" || myTrigger.gameObject.name == "Car5(Clone)" || myTrigger.gameObject.name == "Car6(Clone)")
        {
            // The game-over branch leaves crashFinished true, so every further trigger entry
            // replays the sound and sets the text again.
            if(statStrength == 1 && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(crashFinished, true))
            {
                crashSound.Play();
                carHit = true;
                GameText.text = "Game Over!";
            }
            else if(statStrength > 1 && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(crashFinished, true))
            {
                // Clearing crashFinished first means triggers during the one-second CrashDelay
                // fail both checks and are ignored.
                crashFinished = false;
                crashSound.Play();
                statStrength--;
                StartCoroutine_Auto(CrashDelay());
            }
        }
    }
    
    public virtual System.Collections.IEnumerator CrashDelay()
    {
        yield return new UnityEngine.WaitForSeconds(1);
        crashFinished = true;
    }
    
}
