/// <summary>
/// Plays the assigned menu music once when the object starts; Update and Awake are empty.
/// </summary>
[System.Serializable]
public class menuAudio : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioSource menuMusic;
    public virtual void Start()
    {
        menuMusic.Play();
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Awake()
    {
    }
    
}
