using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick. The finger's offset from the background's centre, divided by the background's
/// half size (the radius), is the input; HandleInput keeps it within length 1 and the handle shows
/// it. Lifting the finger gives 0.
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// AxisOptions.Vertical zeroes Horizontal, and AxisOptions.Horizontal zeroes Vertical.
    /// </summary>
    public float Horizontal { get { return axisOptions == AxisOptions.Vertical ? 0 : input.x; } }
    public float Vertical { get { return axisOptions == AxisOptions.Horizontal ? 0 : input.y; } }

    [SerializeField] private AxisOptions axisOptions = AxisOptions.Both;
    [SerializeField] protected RectTransform background;
    [SerializeField] private RectTransform handle;

    private RectTransform baseRect;
    private Vector2 input = Vector2.zero;

    protected virtual void Start()
    {
        baseRect = GetComponent<RectTransform>();
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background.sizeDelta / 2;
        input = (ScreenPointToAnchoredPosition(eventData.position) - background.anchoredPosition) / radius;
        HandleInput(input.magnitude, input.normalized, radius, null);
        handle.anchoredPosition = input * radius;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > 1)
        {
            input = normalised;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }

    /// <summary>
    /// A screen point in the joystick's own space, where the background's anchoredPosition lies.
    /// </summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - baseRect.anchoredPosition;
    }
}
