/*
 * Turns and drives the player car each frame from static flags held by other classes. Steering
 * flags rotate the car object, and while the countdown flag allows movement and no pause, wall hit
 * or car hit is set, a heading based on the main camera's forward is smoothed and the
 * CharacterController on this object moves along it. The speed target comes from
 * classicSpeed.playerSpeed, so speed changes made there show up here.
 */
using UnityEngine;

public class carDriving : MonoBehaviour {
    public GameObject car;
    public System.Object targetDirection;
    public float v = 0.0f;
    public float h = 0.0f;
    public float gravity = 20.0f;
    public float speedSmoothing = 10.0f;
    public float rotateSpeed = 500.0f;
    public float trotAfterSeconds =3.0f;
    private float groundedTimeout = 0.25f;
    public bool touchControls = true;
    public Vector3 movement;
    public Vector3 moveDirection = Vector3.zero;
    private float moveSpeed = 0.0f;
    private CollisionFlags collisionFlags;
    private bool jumping = false;
    private bool jumpingReachedApex = false;
    private float lastGroundedTime = 0.0f;

    void Start()
    {
                
    }

    void Update()
    {
        // Every flag is copied once per frame, so all the checks below see the same state.
        bool steerRight = touchSteer.steerRight;
        bool steerLeft = touchSteer.steerLeft;
        bool paused = pauseButton.gamePaused;
        bool canMove = gameCountdown.playerMove;
        bool wallMove = wallDetect.wallHit;
        bool carHit = carDetect.carHit;
        if (steerRight == true && canMove == true && paused == false && carHit == false && wallMove == false) {
            // The car turns at 150 degrees per second about its vertical axis, and Vector3.down
            // turns it the other way.
            car.transform.Rotate(Vector3.up * (150 * Time.deltaTime));
        }
        if (steerLeft == true && canMove == true && paused == false && carHit == false && wallMove == false){
            car.transform.Rotate(Vector3.down * (150 * Time.deltaTime));
        }
        // The car always heads fully forward, and h is never changed in this class.
        v = 1;
        if ((canMove == true) && (wallMove == false) && (carHit == false) && (paused == false)) {
            UpdateSmoothedMovementDirection();
            movePlayer();
        }
    }

    void UpdateSmoothedMovementDirection()
    {
        Transform cameraTransform = Camera.main.transform;

        Vector3 direction = cameraTransform.TransformDirection(Vector3.forward);
        direction = direction.normalized;
        // This is forward turned a quarter turn in the horizontal plane; forward (0,0,1) gives
        // right (1,0,0).
        Vector3 right = new Vector3(direction.z, 0, -direction.x);
        Vector3 targetDirection = h * right + v * direction;

        if (targetDirection != Vector3.zero)
        {
            // The heading turns at most rotateSpeed degrees per second; at 500 and 0.02 s per
            // frame that is 10 degrees per frame.
            moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, rotateSpeed * Mathf.Deg2Rad * Time.deltaTime, 1000);
            moveDirection = moveDirection.normalized;
        }
        float smoothened = speedSmoothing * Time.deltaTime;
        float targetSpeed = Mathf.Min(targetDirection.magnitude, 1.0f);
        targetSpeed = classicSpeed.playerSpeed;
       // Speed closes speedSmoothing times deltaTime of the gap each frame; at 10 and 0.02 s, 20
       // percent, so 0 toward 25 gives 5 on the first frame.
       moveSpeed = Mathf.Lerp(moveSpeed, targetSpeed,smoothened);

    }

    void movePlayer()
    {
        movement = moveDirection * moveSpeed + new Vector3(0, 0, 0);
        // Scaling by frame time makes moveSpeed a distance per second.
        movement *= Time.deltaTime;
        CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
        collisionFlags = controller.Move(movement);
    }
}
