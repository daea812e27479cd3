/*
 * Moves a Rigidbody player along its own forward and right axes. Update reads the keyboard axes,
 * or the joystick when UsingMobile is set, and scales them by currentSpeed. FixedUpdate writes the
 * resulting velocity and then calls DiagnolFix, which caps the speed when two letter keys are held
 * at once. UsingMobile is public, so other scripts can read it.
 */
using UnityEngine;

public class PlayerRBSuperBasicMovement : MonoBehaviour
{
    [SerializeField] private float maxWalkSpeed = 5.0f;    
    [SerializeField] private float walkSpeed = 5.0f;

    private float moveForward;
    private float moveSide;

    private float currentSpeed;

    [SerializeField]
    private Joystick joystick;
    public bool UsingMobile = false;
    

    Rigidbody rig;

    void Start()
    {
        rig = GetComponent<Rigidbody>();      
        // currentSpeed is copied from walkSpeed only here, so changing walkSpeed later has no
        // effect.
        currentSpeed = walkSpeed;
    }
     
     void Update()
     { 
         // The keyboard is always read, and these values are replaced by the joystick's when
         // UsingMobile is true.
         moveForward = Input.GetAxis("Vertical") * currentSpeed;
         moveSide = Input.GetAxis("Horizontal") * currentSpeed;  

        if (UsingMobile == true)
        {
            moveSide = (joystick.Horizontal) * currentSpeed;
            moveForward = (joystick.Vertical) * currentSpeed;  
        }

    }

     void FixedUpdate()
     {
         // The current vertical velocity is kept, so falling is not overwritten by the horizontal
         // move.
         rig.velocity = transform.forward * moveForward + transform.right * moveSide + transform.up * rig.velocity.y;
         DiagnolFix();
     }

     void DiagnolFix()
     {
        // Two axes together exceed the walk speed. For example, 5 forward plus 5 sideways gives
        // about 7.07, which is clamped to 5. Only these four letter-key pairs trigger the clamp,
        // so joystick input is never clamped here, and the clamp includes the vertical component.
        if (Input.GetKey(KeyCode.A) && (Input.GetKey(KeyCode.W)))
        {
          if (GetComponent<Rigidbody>().velocity.magnitude > maxWalkSpeed)
          {
             GetComponent<Rigidbody>().velocity = Vector3.ClampMagnitude(GetComponent<Rigidbody>().velocity, maxWalkSpeed);
          }
        }
         if (Input.GetKey(KeyCode.D) && (Input.GetKey(KeyCode.W)))
        {
          if (GetComponent<Rigidbody>().velocity.magnitude > maxWalkSpeed)
          {
             GetComponent<Rigidbody>().velocity = Vector3.ClampMagnitude(GetComponent<Rigidbody>().velocity, maxWalkSpeed);
          }
        }
         if (Input.GetKey(KeyCode.D) && (Input.GetKey(KeyCode.S)))
        {
          if (GetComponent<Rigidbody>().velocity.magnitude > maxWalkSpeed)
          {
             GetComponent<Rigidbody>().velocity = Vector3.ClampMagnitude(GetComponent<Rigidbody>().velocity, maxWalkSpeed);
          }
        }
         if (Input.GetKey(KeyCode.A) && (Input.GetKey(KeyCode.S)))
        {
          if (GetComponent<Rigidbody>().velocity.magnitude > maxWalkSpeed)
          {
             GetComponent<Rigidbody>().velocity = Vector3.ClampMagnitude(GetComponent<Rigidbody>().velocity, maxWalkSpeed);
          }
        }
     }
}
