/// <summary>
/// Each physics step adds Vector3.zero times 10 as a force to the rigidbody.
/// </summary>
[System.Serializable]
public class footballPhysics : UnityEngine.MonoBehaviour
{
    public virtual void FixedUpdate()
    {
        gameObject.rigidbody.AddForce(UnityEngine.Vector3.zero * 10);
    }
    
}
