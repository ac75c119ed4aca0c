/*
 * Each frame, turns the device's sideways tilt into two static steering flags. Tilt within ±0.25
 * clears both flags, and tilt past either limit sets the flag for that side.
 */
using System;
using UnityEngine;

[Serializable]
public class tiltSteer : MonoBehaviour
{
    [NonSerialized]
    public static bool steerLeft;
    [NonSerialized]
    public static bool steerRight;
    public void Update()
    {
        Vector3 position = Vector3.zero;
        position.x = Input.acceleration.x;
        // Values at exactly ±0.25 count as neutral; for example, -0.4 sets steerLeft and 0.3 sets
        // steerRight.
        bool notLeft = position.x >= -0.25f;
        if (notLeft)
        {
            bool notRight = position.x <= 0.25f;
            if (notRight)
            {
                steerLeft = false;
                steerRight = false;
                return;
            }
            steerRight = true;
        }
        else
        {
            steerLeft = true;
        }
    }

    public virtual void Main()
    {
    }
}
