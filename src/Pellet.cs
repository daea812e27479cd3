/*
 * Plays the eat sound and destroys itself when the Player-tagged object enters its trigger.
 */
using UnityEngine;

public class Pellet : MonoBehaviour
{
    public void OnTriggerEnter(Collider trig)
    {
        if (trig.gameObject.tag == "Player")
        {
            SoundManager.PlaySound("Eat");
            Destroy(gameObject);
        }
    }
}
