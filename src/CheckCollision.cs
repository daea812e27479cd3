/*
 * Handles the player touching ghosts. A normal ghost costs a life and resets the round: the four
 * ghosts are hidden and parked, GS's spawn state is cleared, the fake-ghost object is replaced,
 * the player returns to the start and GST is re-enabled. A scared ghost gives 200 points, and its
 * root object is hidden at the spawn point and queued in one of four slots. Update looks up the
 * current fake-ghost object and advances a shared timer each frame. CheckEaten then brings back
 * one queued ghost each time that timer reaches five seconds.
 */
using UnityEngine;
using TMPro;

public class CheckCollision : MonoBehaviour
{
    /// <summary>
    /// Seconds since the last scared-ghost eat or the last revival; both reset it to zero.
    /// </summary>
    private float GhostRespawnTimer;
    [SerializeField]
    private Vector3 GhostSpawn = new Vector3(0, 0, 0);
    /// <summary>
    /// Point below the board where the ghosts are parked after the player is caught.
    /// </summary>
    private Vector3 GhostStorage = new Vector3(0, -10, 0);
    private Vector3 PlayerStart = new Vector3(0.07f,1.83f,23.42f);

    private bool EatenGhost = false;

    [SerializeField]
    private GameObject LastCollidedGhost1;
    [SerializeField]
    private GameObject LastCollidedGhost2;
    [SerializeField]
    private GameObject LastCollidedGhost3;
    [SerializeField]
    private GameObject LastCollidedGhost4;

    /// <summary>
    /// Each flag is true while its LastCollidedGhost slot holds an eaten ghost, so at most four
    /// ghosts can be queued at once.
    /// </summary>
    private bool GhostCache1 = false;
    private bool GhostCache2 = false;
    private bool GhostCache3 = false;
    private bool GhostCache4 = false;


    [SerializeField]
    private GameObject FGhosts;
    [SerializeField]
    private GameObject ActiveFGhosts;

    [SerializeField]
    private GameObject Blinky;
    [SerializeField]
    private GameObject Pinky;
    [SerializeField]
    private GameObject Inky;
    [SerializeField]
    private GameObject Clyde;

    [SerializeField]
    private GameSetup GS;

    [SerializeField]
    private ScoreManager SM;
    [SerializeField]
    private PlayerLives PL;
    [SerializeField]
    private GameStartTimer GST;
 

    void Start()
    {
        SM = GameObject.Find("GameManager").GetComponent<ScoreManager>();
        
    }

    void Update()
    {
         // Looked up by name every frame. The "(Clone)" fallback is needed because the copy made
         // by Instantiate in OnCollisionEnter gets that name.
         ActiveFGhosts = GameObject.Find("FakeGhosts");

        if (ActiveFGhosts == null)
        {
           ActiveFGhosts = GameObject.Find("FakeGhosts(Clone)");
        }
        
        GhostRespawnTimer += Time.deltaTime;

        CheckEaten();

    

    }

    public void OnCollisionEnter(Collision col)
    {
       if (col.gameObject.tag == "Ghost")
       {
          SoundManager.PlaySound("Dead");
          PL.Lives -= 1;
          // The current fake-ghost object is destroyed before a new one is made, so only one copy
          // exists after each death.
          if(ActiveFGhosts != null)
          {
             Destroy(ActiveFGhosts);
          }
          
          Instantiate(FGhosts);
          Blinky.SetActive(false);
          Pinky.SetActive(false);
          Inky.SetActive(false);
          Clyde.SetActive(false);
          // The flags and SpawnTimer in GS are cleared so GS's spawn state matches the ghosts that
          // were just hidden and parked.
          GS.BlinkyActive = false;
          GS.PinkyActive = false;
          GS.InkyActive = false;
          GS.ClydeActive = false;
          GS.SpawnTimer = 0;
          Blinky.transform.position = GhostStorage;
          Pinky.transform.position = GhostStorage;
          Inky.transform.position = GhostStorage;
          Clyde.transform.position = GhostStorage;
          transform.position = PlayerStart;
          GST.enabled = true;
          
          
          

       }
       if (col.gameObject.tag == "ScaredGhost")
       {
          SoundManager.PlaySound("GE");
          GhostRespawnTimer = 0.0f;
          // The collider sits two levels below the ghost's root, so the root is hidden and moved
          // to take the whole ghost off the board.
          col.gameObject.transform.parent.parent.gameObject.SetActive(false);
          col.gameObject.transform.parent.parent.position = GhostSpawn;

          // The ghost goes into the lowest free slot; for example, with slots 1 and 2 taken it
          // goes into slot 3.
          if (GhostCache1 == false)
           {
              LastCollidedGhost1 = col.transform.parent.parent.gameObject;
              GhostCache1 = true;
           }
           else if (GhostCache2 == false)
           {
              LastCollidedGhost2 = col.transform.parent.parent.gameObject;
              GhostCache2 = true;
           }
           else if (GhostCache3 == false)
           {
              LastCollidedGhost3 = col.transform.parent.parent.gameObject;
              GhostCache3 = true;
           }
           else if (GhostCache4 == false)
           {
              LastCollidedGhost4 = col.transform.parent.parent.gameObject;
              GhostCache4 = true;
           }

          SM.Points += 200;
          EatenGhost = true;
          
       }
    }

    private void CheckEaten()
    {
       if (EatenGhost == true)
       {
         // The timer restarts on every eat, so the first revival comes five seconds after the
         // latest eat, then one more every five seconds. For example, eats at 0 s and 2 s revive
         // slot 1 at 7 s and slot 2 at 12 s.
         if (GhostRespawnTimer >= 5.0f)
         {
           // The lowest filled slot is revived first, and only one ghost comes back per
           // five-second interval.
           if (LastCollidedGhost1 != null)
           {
              LastCollidedGhost1.SetActive(true);
              LastCollidedGhost1 = null;
              GhostCache1 = false;
           }
           else if (LastCollidedGhost2 != null)
           {
              LastCollidedGhost2.SetActive(true);
              LastCollidedGhost2 = null;
              GhostCache2 = false;
           }
           else if (LastCollidedGhost3 != null)
           {
              LastCollidedGhost3.SetActive(true);
              LastCollidedGhost3 = null;
              GhostCache3 = false;
           }
           else if (LastCollidedGhost4 != null)
           {
              LastCollidedGhost4.SetActive(true);
              LastCollidedGhost4 = null;
              GhostCache4 = false;
           }

           GhostRespawnTimer = 0.0f;

           // EatenGhost stays true, and revivals keep going, until all four slots are empty.
           if (LastCollidedGhost1 == null && LastCollidedGhost2 == null && LastCollidedGhost3 == null && LastCollidedGhost4 == null)
           {
             EatenGhost = false;
           }
         }
       }
    }
}
