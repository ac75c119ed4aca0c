/*
 * Sets the static steerLeft and steerRight flags from a single touch on either half of the screen
 * or from joystick buttons 4 and 5. carDriving reads these flags.
 */
using UnityEngine;

public class touchSteer : MonoBehaviour {
    public static bool steerLeft;
    public static bool steerRight;
    public int screenHeight;
    public int screenWidth;
    public bool ouyaControls = true;

    void Start () {
        screenHeight = Screen.height;
        screenWidth = Screen.width;
    }

    void Update () {
        if (Input.touchCount == 1) {
            Touch touch = Input.touches [0];
            // At a width of 1280, x below 640 steers left, x above 641 steers right, and the two
            // middle pixels set neither flag.
            if (touch.position.x < screenWidth / 2) {
                steerLeft = true;
            } else if (touch.position.x > screenWidth / 2 + 1) {
                steerRight = true;
            }
            // Both flags are cleared when the touch lifts.
            if (touch.phase == TouchPhase.Ended) {
                steerLeft = false;
                steerRight = false;
            }
        }
       if (ouyaControls == true) {
            if (Input.GetKey (KeyCode.JoystickButton4)) {
                steerLeft = true;
            } else if (Input.GetKey (KeyCode.JoystickButton5)) {
                steerRight = true;
            } else if (Input.touchCount == 0) {
                steerLeft = false;
                steerRight = false;
            }
        }
    }
}
