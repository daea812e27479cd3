/*
 * Turns mouse movement into first-person looking. Vertical motion tilts this object's local pitch
 * within ±90 degrees. Horizontal motion yaws the player collider and mesh transforms by the same
 * amount. The cursor is locked when the scene starts.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] private float sensitivity = 100f;
    private float rotationUpDown;
    [SerializeField] private bool LookUpAndDown = true;

    [SerializeField] private Transform playerCol, playerMesh;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // The axis values are scaled by deltaTime, so with sensitivity 100, an axis value of 0.5
        // and a 0.02 s frame, the turn is 1 degree.
        float mouseX = Input.GetAxis("Mouse X") * sensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * sensitivity * Time.deltaTime;

        if (LookUpAndDown)
        {
            // Mouse Y is subtracted because a positive X rotation tilts the view down, so moving
            // the mouse up looks up.
            rotationUpDown -= mouseY;
            rotationUpDown = Mathf.Clamp(rotationUpDown, -90, 90);

            transform.localRotation = Quaternion.Euler(rotationUpDown, 0, 0);
        }

        playerCol.Rotate(Vector3.up * mouseX);
        playerMesh.Rotate(Vector3.up * mouseX);
    }
}
