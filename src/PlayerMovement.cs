/*
 * Moves a CharacterController each frame from axis input: walk or sprint speed sets horizontal
 * velocity, while ySpeed carries jumps and gravity across frames. A cooldown counted in frames
 * limits how often a jump can start.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;
    public float moveSpeed = 5f;
    public float sprintSpeed = 10f;
    public float jumpHeight = 2f;
    public float gravity = -9.81f;
    public int jumpCooldownFrames = 60;
    private float ySpeed = 0f;
    private int jumpTimer = 0;
    private float currentSpeed;
    void Update()
    {
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");
        currentSpeed = moveSpeed;
        if (Input.GetKey(KeyCode.LeftShift))
        {
            currentSpeed = sprintSpeed;
        }


        Vector3 move = transform.right * x + transform.forward * z;
        if (jumpTimer > 0)
        {
            jumpTimer--;
        }
        if (jumpTimer == 0 && controller.isGrounded && Input.GetButtonDown("Jump"))
        {
            // Takeoff speed that reaches jumpHeight under gravity: with 2 and -9.81, sqrt(39.24) ≈
            // 6.26.
            ySpeed = Mathf.Sqrt(jumpHeight * -2f * gravity);
            jumpTimer = jumpCooldownFrames;
        }
        // Clears built-up falling speed once grounded; the gravity step after it still adds a
        // small downward push.
        if (controller.isGrounded && ySpeed < 0f)
        {
            ySpeed = 0f;
        }
        ySpeed += gravity * Time.deltaTime;
        Vector3 jumpMove = new Vector3(move.x * currentSpeed, ySpeed, move.z * currentSpeed);

        // currentSpeed scales only the horizontal part; ySpeed moves the player as it is.
        controller.Move(jumpMove * Time.deltaTime);
    }
}
