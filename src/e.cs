/// <summary>
/// Spins this object about the up axis at 50 degrees per second.
/// </summary>
[System.Serializable]
public class e : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        transform.Rotate(UnityEngine.Vector3.up * (50 * UnityEngine.Time.deltaTime));
    }
    
}
