/*
 * Invokes the Inspector-assigned event when this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.Events;

public class MakeObjectsInteractable : MonoBehaviour
{
    public UnityEvent interactEvent;
    private void OnMouseDown()
    {
        interactEvent.Invoke();
    }
}
