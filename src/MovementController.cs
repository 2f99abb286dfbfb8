using UnityEngine;

/// <summary>
/// First-person look in Update and physics movement in FixedUpdate, both frozen while paused or in
/// a menu.
/// </summary>
public class MovementController : MonoBehaviour
{
    Vector3 moveDirection;
    Rigidbody rb;

    UIBehaviour UIBehaviour;

    float horizontalInput;
    float verticalInput;
    public float sensX;
    public float sensY;
    public float moveSpeed;
    public float sprintSpeed;
    public float jumpHeight;
    float xRotation;
    float yRotation;
    public float trueSpeed = 5f;
    // A jump pressed in a rendered frame, applied at the next physics step.
    bool jumpPressed;

    void Start()
    {
        rb = GetComponent<Rigidbody>();

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        UIBehaviour = FindObjectOfType<UIBehaviour>();
    }

    void Update()
    {
        //if the game is not paused and the player is not in a menu
        if(UIBehaviour.Paused == false && UIBehaviour.InUI == false)
        {
            //Get mouse position
            float mouseX = Input.GetAxisRaw("Mouse X") * Time.deltaTime * sensX;
            float mouseY = Input.GetAxisRaw("Mouse Y") * Time.deltaTime * sensY;

            yRotation += mouseX;
            xRotation -= mouseY;

            //Clamp Camera Rotation
            xRotation = Mathf.Clamp(xRotation, -90f, 90f);

            //Rotate player and orientation
            Camera.main.transform.rotation = Quaternion.Euler(xRotation, yRotation, 0);

            if(Input.GetKeyDown(KeyCode.Space))
                jumpPressed = true;
        }
    }

    void FixedUpdate()
    {
        //if the game is not paused and the player is not in a menu
        if(UIBehaviour.Paused == false && UIBehaviour.InUI == false)
        {
            //Get Input from keys
            horizontalInput = Input.GetAxisRaw("Horizontal");
            verticalInput = Input.GetAxisRaw("Vertical");

            //Friction Implementation
            if(horizontalInput != 0 || verticalInput != 0)
                rb.drag = 1;

            if(horizontalInput == 0 && verticalInput == 0)
                rb.drag = 4;

            //Movement Implementation
            if(jumpPressed)
            {
                rb.AddForce(transform.up * jumpHeight, ForceMode.Impulse);
                jumpPressed = false;
            }

            if(Input.GetKey(KeyCode.LeftShift))
                trueSpeed = sprintSpeed;
            else
                trueSpeed = moveSpeed;

            //Rotate the players body
            transform.rotation = Quaternion.Euler(0, yRotation, 0);

            //Calculate Movememnt direction
            moveDirection = transform.forward * verticalInput + transform.right * horizontalInput;

            //Add Force
            rb.AddForce(moveDirection.normalized * trueSpeed * 10, ForceMode.Force);
        }    
    }
}
