/// <summary>
/// Colours the score text black and places it from the screen size measured once in Start; Update
/// and OnGUI do nothing.
/// </summary>
[System.Serializable]
public class hillGUI : UnityEngine.MonoBehaviour
{
    public int totalWidth;
    public int totalHeight;
    public int tenthWidth;
    public int tenthHeight;
    public int zeroWidth;
    public int zeroHeight;
    public UnityEngine.GUIStyle menuStyle;
    public UnityEngine.GUIText scoreText;
    public UnityEngine.Texture restartButton;
    public UnityEngine.Texture pauseButton;
    public virtual void Start()
    {
        calculateSizes();
        scoreText.material.color = UnityEngine.Color.black;
        // With an 800 by 480 screen, tenthWidth is 80 and tenthHeight 48, giving an offset of
        // (-240, 192).
        scoreText.pixelOffset = new UnityEngine.Vector2((zeroWidth - (tenthWidth * 3)), (tenthHeight * 4));
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void calculateSizes()
    {
        totalHeight = UnityEngine.Screen.height;
        totalWidth = UnityEngine.Screen.width;
        tenthHeight = (totalHeight / 10);
        tenthWidth = (totalWidth / 10);
        // Subtracting a value from itself makes zeroHeight and zeroWidth always 0.
        zeroHeight = (totalHeight - totalHeight);
        zeroWidth = (totalWidth - totalWidth);
    }
    
    public virtual void OnGUI()
    {
    }
    
}
