/*
 * A joystick whose background appears where the pointer goes down and hides on release. While the
 * handle is pushed past MoveThreshold, the background is dragged along with it before the base
 * class handles the input.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class DynamicJoystick : Joystick
{
    [SerializeField] private float moveThreshold = 1;

    /// <summary>
    /// The setter stores the absolute value, so a negative threshold becomes positive.
    /// </summary>
    public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = Mathf.Abs(value); } }

    protected override void Start()
    {
        // Assigning through the property passes the Inspector value through the same
        // absolute-value rule.
        MoveThreshold = moveThreshold;
        base.Start();
        background.gameObject.SetActive(false);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
        background.gameObject.SetActive(true);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > moveThreshold)
        {
            // Only the overshoot moves the background. For example, magnitude 1.5, threshold 1,
            // direction (1,0) and radius (50,50) move it 25 units right.
            Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
            background.anchoredPosition += difference;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
