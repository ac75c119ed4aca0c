/// <summary>
/// Drives a four-wheeled car from shared steering flags read from touchSteer and tiltSteer each
/// frame. It publishes its position in the static carX and carY, pushes the rigidbody down, sets
/// motor and brake torque on all wheels from the touch flags, and tips the car from the tilt flags.
/// </summary>
[System.Serializable]
public class hillClimbControls : UnityEngine.MonoBehaviour
{
    public static object carX;
    public static object carY;
    public UnityEngine.WheelCollider wheelFR;
    public UnityEngine.WheelCollider wheelFL;
    public UnityEngine.WheelCollider wheelBR;
    public UnityEngine.WheelCollider wheelBL;
    public UnityEngine.Rigidbody car;
    public UnityEngine.Quaternion currentRotation;
    public virtual void Update()
    {
        var rotate = true;
        var touchApproach = touchSteer.steerLeft;
        var touchReverse = touchSteer.steerRight;
        var tiltApproach = tiltSteer.steerLeft;
        var tiltReverse = tiltSteer.steerRight;
        carX = transform.position.x;
        carY = transform.position.y;
        // The force is applied in Update, so the total push per second grows with the frame rate.
        gameObject.rigidbody.AddForce(UnityEngine.Vector3.down * 1000000);
        // Right touch wins when both touch flags are set: all wheels drive at 10 with no brake;
        // left alone brakes at 100 with no drive; neither clears both torques so the car rolls
        // freely.
        if(touchReverse == rotate)
        {
            wheelBR.motorTorque = 10;
            wheelBL.motorTorque = 10;
            wheelFR.motorTorque = 10;
            wheelFL.motorTorque = 10;
            wheelBR.brakeTorque = 0;
            wheelBL.brakeTorque = 0;
            wheelFR.brakeTorque = 0;
            wheelFL.brakeTorque = 0;
        }
        else if(touchApproach == rotate)
        {
            wheelBR.brakeTorque = 100;
            wheelBL.brakeTorque = 100;
            wheelFR.brakeTorque = 100;
            wheelFL.brakeTorque = 100;
            wheelBR.motorTorque = 0;
            wheelBL.motorTorque = 0;
            wheelFR.motorTorque = 0;
            wheelFL.motorTorque = 0;
        }
        else
        {
            wheelBR.motorTorque = 0;
            wheelBL.motorTorque = 0;
            wheelFR.motorTorque = 0;
            wheelFL.motorTorque = 0;
            wheelBR.brakeTorque = 0;
            wheelBL.brakeTorque = 0;
            wheelFR.brakeTorque = 0;
            wheelFL.brakeTorque = 0;
        }
        // Right tilt ends the frame here, so it overrides left tilt.
        if(tiltReverse == rotate)
            return;
        if(tiltApproach == rotate)
        {
            // Tips the car 1 degree further about its x axis each frame.
            float tiltedX = car.rotation.eulerAngles.x - 1;
            var rotation = car.rotation.eulerAngles;
            rotation.x = tiltedX;
            car.rotation = UnityEngine.Quaternion.Euler(rotation);
        }
    }
    
}
