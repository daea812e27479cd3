/*
 * Touch version of mouse look. The first touch that begins right of the leftmost fifth of the
 * screen becomes the look finger. Its drag tilts the camera pitch within ±90 degrees and yaws the
 * player collider and mesh. Looking stops when that finger lifts or is cancelled.
 */
using UnityEngine;

public class MobileCameraMovement : MonoBehaviour
{
    [SerializeField] private bool LookUpAndDown = true;

    [SerializeField] private Transform cameraTransform, playerCol, playerMesh;
    [SerializeField] private float cameraSensitivity;
    /// <summary>
    /// -1 means no finger is claimed; any other value is the fingerId of the current look touch.
    /// </summary>
    private int rightFingerId;
    private float lookAreaStartX;

    Vector2 lookInput;

    float cameraPitch;

    // Start is called before the first frame update
    void Start()
    {
        rightFingerId = -1;
        // Uses integer division, so on a 1920-pixel-wide screen a touch must begin past x = 384.
        lookAreaStartX = Screen.width/5;
    }

    // Update is called once per frame
    void Update()
    {
        GetTouchInput();

        if (rightFingerId != -1)
        {
            LookAround();
        }
    }


    void GetTouchInput()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.GetTouch(i);
            switch(t.phase)
            {
                case TouchPhase.Began:
                    if (t.position.x > lookAreaStartX && rightFingerId == -1)
                    {
                        rightFingerId = t.fingerId;
                    }
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (t.fingerId == rightFingerId)
                    {
                        rightFingerId = -1;
                        
                    }
                    break;
                case TouchPhase.Moved:
                    if (t.fingerId == rightFingerId)
                    {
                        lookInput = t.deltaPosition * cameraSensitivity * Time.deltaTime;
                    }
                    break;
                case TouchPhase.Stationary:
                    if (t.fingerId == rightFingerId)
                    {
                        // A held but unmoving finger sends zero, so the view does not keep
                        // turning.
                        lookInput = Vector2.zero;
                    }
                    break;
            }
        }
    }
    void LookAround()
    {
        if (LookUpAndDown)
        {
            // Subtracting y means dragging upward lowers the pitch and tilts the view up.
            cameraPitch = Mathf.Clamp(cameraPitch - lookInput.y, -90f, 90f);
            cameraTransform.localRotation = Quaternion.Euler(cameraPitch, 0, 0);
        }

        playerCol.Rotate(Vector3.up * lookInput.x);
        playerMesh.Rotate(Vector3.up * lookInput.x);
    }
}
