/// <summary>
/// Each frame moves this object to the position of the scene object named CameraMount and, when
/// faceForward is set, turns it to face the same direction.
/// </summary>
[System.Serializable]
public class FollowTransform : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform targetTransform;
    public bool faceForward;
    private UnityEngine.Transform thisTransform;
    public UnityEngine.Vector3 adjustCamera;
    public UnityEngine.GameObject cameraMount;
    public UnityEngine.Transform cameraTransform;
    public virtual void Start()
    {
        cameraMount = UnityEngine.GameObject.Find("CameraMount");
        cameraTransform = cameraMount.transform;
        // Overrides any Inspector value of targetTransform, so CameraMount is always the object
        // followed.
        targetTransform = cameraTransform;
        thisTransform = gameObject.transform;
    }
    
    public virtual void Update()
    {
        thisTransform.position = targetTransform.position;
        if(faceForward)
            thisTransform.forward = targetTransform.forward;
    }
    
}
