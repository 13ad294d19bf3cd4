/*
 * Moves a CharacterController first-person style from CnControls axes, with gravity and jumping,
 * yawing the body and pitching the cam object.
 */
using UnityEngine;

public class FpsController : MonoBehaviour
{
    private CharacterController player;
    public float speed = 2;
    public float sensitivity = 2;
    private float currentCameraRotationX = 0;
    private float cameraRotationLimit = 85;
    public GameObject cam;
    private float moveFB, moveLR;
    private float rotX, rotY;
    private float gravity = 14f;
    private float verticalVelocity = 0f;
    public float jumpForce = 7f;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the moveFB and moveLR values read in the previous frame, because they are refreshed
        // further down.
        Vector3 direction = new Vector3(moveLR, 0, moveFB);

        if (player.isGrounded)
        {
            // A small downward push while grounded keeps isGrounded true after Move; at 60 fps it
            // is -14/60 ≈ -0.23.
            verticalVelocity = -gravity * Time.deltaTime;
            if (Input.GetKeyDown(KeyCode.Space) || CnControls.CnInputManager.GetButtonDown("jump"))
            {
                verticalVelocity = jumpForce;
            }
        }
        else
        {
            verticalVelocity -= gravity * Time.deltaTime;
        }
        direction.y = verticalVelocity;

        moveFB = CnControls.CnInputManager.GetAxis("Vertical") * speed;
        moveLR = CnControls.CnInputManager.GetAxis("Horizontal") * speed;

        rotX = CnControls.CnInputManager.GetAxis("mX") * sensitivity;
        rotY = CnControls.CnInputManager.GetAxis("mY") * sensitivity;
       

        transform.Rotate(0, rotX, 0);

        // Turns the local move vector into world space, using this frame's yaw.
        direction = transform.rotation * direction;

        player.Move(direction * Time.deltaTime);

        currentCameraRotationX -= rotY;
        // Clamped to ±85 degrees so the view cannot flip past straight up or down.
        currentCameraRotationX = Mathf.Clamp(currentCameraRotationX, -cameraRotationLimit, cameraRotationLimit);

        cam.transform.localEulerAngles = new Vector3(currentCameraRotationX, 0f, 0f);
    }
}
