/*
 * Adds 10 points to the GameManager object's ScoreManager when the Player-tagged object enters
 * this trigger.
 */
using UnityEngine;

public class PelletScore : MonoBehaviour
{
    [SerializeField] private ScoreManager SM;
    private void Start()
    {
        SM = GameObject.Find("GameManager").GetComponent<ScoreManager>();
    }
    private void OnTriggerEnter(Collider trig)
    {
        if (trig.gameObject.tag == "Player")
        {
            SM.Points += 10;
        }
    }
}
