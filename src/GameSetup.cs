/*
 * Releases the four ghosts one at a time at a shared spawn point. Each release destroys the
 * matching object named FakeBlinky, FakePinky, FakeInky or FakeClyde, which are looked up by name
 * every frame.
 */
using UnityEngine;

public class GameSetup : MonoBehaviour
{
    [SerializeField] private GameObject Pinky, Inky, Blinky, Clyde, FakePinky, FakeInky, FakeBlinky, FakeClyde;
    public bool PinkyActive, InkyActive, BlinkyActive, ClydeActive;

    [SerializeField] private Transform SpawnLocation;
    public float SpawnTimer;

    private void Update()
    {
        FakeBlinky = GameObject.Find("FakeBlinky");
        FakePinky = GameObject.Find("FakePinky");
        FakeInky = GameObject.Find("FakeInky");
        FakeClyde = GameObject.Find("FakeClyde");
        SpawnGhosts();
    }

    void SpawnGhosts()
    {
        // One timer is shared and reset on every release, so each delay counts from the previous
        // one. From a timer of zero: Blinky at 1.5 s, Pinky 2 s later (3.5 s), Inky 6 s later (9.5
        // s) and Clyde 11 s later (20.5 s).
        SpawnTimer += Time.deltaTime;
        if (SpawnTimer >= 1.5f && !BlinkyActive)
        {
            SpawnTimer = 0;
            BlinkyActive = true;
            Destroy(FakeBlinky);
            Blinky.SetActive(true);
            Blinky.transform.position = SpawnLocation.transform.position;
        }

        if (SpawnTimer >= 2f && !PinkyActive)
        {
            SpawnTimer = 0;
            PinkyActive = true;
            Destroy(FakePinky);
            Pinky.SetActive(true);
            Pinky.transform.position = SpawnLocation.transform.position;
        }

        if (SpawnTimer >= 6f && !InkyActive)
        {
            SpawnTimer = 0;
            InkyActive = true;
            Destroy(FakeInky);
            Inky.SetActive(true);
            Inky.transform.position = SpawnLocation.transform.position;
        }

        if (SpawnTimer >= 11f && !ClydeActive)
        {
            SpawnTimer = 0;
            ClydeActive = true;
            Destroy(FakeClyde);
            Clyde.SetActive(true);
            Clyde.transform.position = SpawnLocation.transform.position;
        }
    }
}
