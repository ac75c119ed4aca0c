/// <summary>
/// Spins the coin about its right axis at 25 degrees per second and, when the object named
/// hillCar1(Clone) enters it, adds one to the static score shared by all coins and shows it.
/// </summary>
[System.Serializable]
public class hillCoinDetect : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText ScoreText;
    public static int score;
    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.right * (25 * UnityEngine.Time.deltaTime));
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider myTrigger)
    {
        if(myTrigger.gameObject.name == "hillCar1(Clone)")
        {
            score++;
            ScoreText.text = (("Score: " + score) + "");
        }
    }
    
}
