/// <summary>
/// Moves this object forward each frame by coinSpawn.carSpeed unless pauseButton.gamePaused is set.
/// </summary>
[System.Serializable]
public class autoDrive : UnityEngine.MonoBehaviour
{
    public float carSpeed;
    public int newScore;
    public int oldScore;
    public bool gamePaused;
    public virtual void Start()
    {
        carSpeed = 0.2f;
    }
    
    public virtual void Update()
    {
        carSpeed = coinSpawn.carSpeed;
        gamePaused = pauseButton.gamePaused;
        // Translate is not scaled by deltaTime, so the speed is a distance per frame.
        if(gamePaused == false)
            transform.Translate(UnityEngine.Vector3.forward * carSpeed);
    }
    
}
