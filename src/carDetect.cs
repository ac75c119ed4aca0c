/// <summary>
/// Gives the player's car a number of hits it can take, set from the saved car choice, and spends
/// them when trigger colliders of other cars touch it. Each survivable hit plays the crash sound
/// and starts CrashDelay, which blocks further hits for one second; the last hit sets the static
/// carHit and shows "Game Over!".
/// </summary>
[System.Serializable]
public class carDetect : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText GameText;
    public static bool carHit;
    public UnityEngine.AudioSource crashSound;
    public int statStrength;
    public object crashFinished;
    public int carSelection;
    public virtual void Start()
    {
        crashFinished = true;
        GameText = UnityEngine.GameObject.Find("GameText").guiText;
        carSelection = UnityEngine.PlayerPrefs.GetInt("Current Car");
        // Cars 1 and 2 get 1, cars 3 and 4 get 2, car 5 gets 3; any other value leaves
        // statStrength at 0, so no hit is ever counted.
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
        if(myTrigger.gameObject.name == "Car1" || myTrigger.gameObject.name == "Car2" || myTrigger.gameObject.name == "Car3" || myTrigger.gameObject.name == "Car4" || myTrigger.gameObject.name == "Car5" || myTrigger.gameObject.name == "Car6" || myTrigger.gameObject.name == "Car7" || myTrigger.gameObject.name == "Car8" || myTrigger.gameObject.name == "Car9" || myTrigger.gameObject.name == "Car10" || myTrigger.gameObject.name == "Car11" || myTrigger.gameObject.name == "Car12" || myTrigger.gameObject.name == "Car1(Clone)" || myTrigger.gameObject.name == "Car2(Clone)" || myTrigger.gameObject.name == "Car3(Clone)" || myTrigger.gameObject.name == "Car4(Clone)" || myTrigger.gameObject.name == "Car5(Clone)" || myTrigger.gameObject.name == "Car6(Clone)")
        {
            if(statStrength == 1 && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(crashFinished, true))
            {
                crashSound.Play();
                carHit = true;
                GameText.text = "Game Over!";
            }
            else if(statStrength > 1 && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(crashFinished, true))
            {
                // Example: car 5 starts at 3, a hit drops it to 2 and locks hits for a second, a
                // later hit drops it to 1, and the next hit ends the game.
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
