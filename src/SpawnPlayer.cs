/// <summary>
/// Spawns the car prefab picked by the saved "Current Car" preference once, when the scene starts.
/// Start reads the choice, builds a 90-degree turn about the up axis, and calls spawnSinglePlayer,
/// which picks one of five prefabs and a spawn point.
/// </summary>
[System.Serializable]
public class SpawnPlayer : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject car1;
    public UnityEngine.GameObject car2;
    public UnityEngine.GameObject car3;
    public UnityEngine.GameObject car4;
    public UnityEngine.GameObject car5;
    public UnityEngine.Transform spawnPoint;
    public UnityEngine.Transform spawnPoint3;
    public object carSelection;
    public bool joiningGame;
    public object pieceRotation;
    public virtual void Start()
    {
        var joining = true;
        pieceRotation = UnityEngine.Quaternion.AngleAxis(90, UnityEngine.Vector3.up);
        carSelection = UnityEngine.PlayerPrefs.GetInt("Current Car");
        joiningGame = true;
        // joining and joiningGame are both true here, so the spawn runs exactly once per Start and
        // joiningGame is left false.
        if(joiningGame == joining)
        {
            spawnSinglePlayer();
            joiningGame = false;
        }
    }
    
    public virtual void spawnSinglePlayer()
    {
        // Compares the boxed int with each number in turn; only car 3 uses spawnPoint3. Any other
        // value, such as 0 when the preference is unset, spawns nothing.
        if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carSelection, 1))
            UnityEngine.Object.Instantiate(car1, spawnPoint.position, (UnityEngine.Quaternion)pieceRotation);
        else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carSelection, 2))
            UnityEngine.Object.Instantiate(car2, spawnPoint.position, (UnityEngine.Quaternion)pieceRotation);
        else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carSelection, 3))
            UnityEngine.Object.Instantiate(car3, spawnPoint3.position, (UnityEngine.Quaternion)pieceRotation);
        else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carSelection, 4))
            UnityEngine.Object.Instantiate(car4, spawnPoint.position, (UnityEngine.Quaternion)pieceRotation);
        else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(carSelection, 5))
            UnityEngine.Object.Instantiate(car5, spawnPoint.position, (UnityEngine.Quaternion)pieceRotation);
    }
    
}
