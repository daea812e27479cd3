/*
 * Teleports the Player-tagged object that enters this trigger to a fixed world position, the
 * origin unless set in the inspector.
 */
using UnityEngine;

public class SideMapTriggers : MonoBehaviour
{
    [SerializeField] private Vector3 TeleportVector = new Vector3(0, 0, 0);
    public void OnTriggerEnter(Collider trig)
    {
        if (trig.gameObject.tag == "Player")
        {
            trig.gameObject.transform.position = TeleportVector;
        }
    }
}
