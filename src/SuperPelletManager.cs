/*
 * Runs the power-up phase by watching four super pellets found by name. When any one disappears,
 * it starts or restarts a ten-second phase in which ghosts can be killed and are swapped for
 * scared versions. From seven seconds, white scared versions show instead. Each ghost's
 * NavMeshMovement reads CanKillGhosts. After GameManager signals a cleared level, the pellets are
 * looked up again.
 */
using UnityEngine;

public class SuperPelletManager : MonoBehaviour
{
    public GameObject SPellet1, SPellet2, SPellet3, SPellet4;
    /// <summary>
    /// Each flag records that its pellet's disappearance was already handled, so it starts the
    /// phase only once. It clears when a pellet is found again.
    /// </summary>
    private bool SP1Used, SP2Used, SP3Used, SP4Used;
    [SerializeField] private GameObject Blinky, Inky, Pinky, Clyde, BlinkyScared, InkyScared, PinkyScared, ClydeScared;
    [SerializeField] private GameObject WhiteBlinkyScared, WhiteInkyScared, WhitePinkyScared, WhiteClydeScared;

    public bool CanKillGhosts;
    private bool PelletEaten;
    private float timer;
    private bool soundPlaying;

    [SerializeField] private GameManager GM;

    // Start is called before the first frame update
    private void Start()
    {
        SPellet1 = GameObject.Find("SuperPellet").gameObject;
        SPellet2 = GameObject.Find("SuperPellet (1)").gameObject;
        SPellet3 = GameObject.Find("SuperPellet (2)").gameObject;
        SPellet4 = GameObject.Find("SuperPellet (3)").gameObject;
    }

    private void Update()
    {
        // levelBeat is true only briefly after GameManager spawns a new set, so pellets are
        // re-found only then.
        if (GM.levelBeat)
        {
            SPellet1 = GameObject.Find("SuperPellet").gameObject;
            SPellet2 = GameObject.Find("SuperPellet (1)").gameObject;
            SPellet3 = GameObject.Find("SuperPellet (2)").gameObject;
            SPellet4 = GameObject.Find("SuperPellet (3)").gameObject;
        }
        EatenThePellet();
        PelletFunctions();
    }

    void PelletFunctions()
    {
        // A destroyed Unity object compares equal to null, which is how an eaten pellet is
        // detected.
        if (SPellet1 != null)
        {
            SP1Used = false;
        }
        else if (SPellet1 == null && !SP1Used)
        {
            // Resetting the timer lets a later pellet extend the phase. One eaten at 0 s and
            // another at 5 s keep ghosts scared until 15 s, white from 12 s.
            timer = 0;
            SP1Used = true;
            PelletEaten = true;
        }

        if (SPellet2 != null)
        {
            SP2Used = false;
        }
        else if (SPellet2 == null && !SP2Used)
        {
            timer = 0;
            SP2Used = true;
            PelletEaten = true;
        }

        if (SPellet3 != null)
        {
            SP3Used = false;
        }
        else if (SPellet3 == null && !SP3Used)
        {
            timer = 0;
            SP3Used = true;
            PelletEaten = true;
        }

        if (SPellet4 != null)
        {
            SP4Used = false;
        }
        else if (SPellet4 == null && !SP4Used)
        {
            timer = 0;
            SP4Used = true;
            PelletEaten = true;
        }
    }


    private void EatenThePellet()
    {
        if (PelletEaten)
        {
            // The siren plays once per phase, because soundPlaying is cleared only when the phase
            // ends.
            if (!soundPlaying)
            {
                SoundManager.PlaySound("PPS");
            }
            soundPlaying = true;
            timer += Time.deltaTime;
            CanKillGhosts = true;
            // These swaps are reapplied every frame while the phase lasts.
            BlinkyScared.SetActive(true);
            Blinky.SetActive(false);
            InkyScared.SetActive(true);
            Inky.SetActive(false);
            PinkyScared.SetActive(true);
            Pinky.SetActive(false);
            ClydeScared.SetActive(true);
            Clyde.SetActive(false);
            if (timer >= 7)
            {
                BlinkyScared.SetActive(false);
                ClydeScared.SetActive(false);
                InkyScared.SetActive(false);
                PinkyScared.SetActive(false);
                
                WhiteBlinkyScared.SetActive(true);
                WhiteClydeScared.SetActive(true);
                WhiteInkyScared.SetActive(true);
                WhitePinkyScared.SetActive(true);
            }
            else
            {
                WhiteBlinkyScared.SetActive(false);
                WhiteClydeScared.SetActive(false);
                WhiteInkyScared.SetActive(false);
                WhitePinkyScared.SetActive(false);
            }
            // At 10 seconds everything resets: kill mode turns off, normal ghosts return and all
            // scared versions are hidden.
            if (timer >= 10)
            {
                CanKillGhosts = false;
                soundPlaying = false;
                timer = 0;
                PelletEaten = false;
                Blinky.SetActive(true);
                BlinkyScared.SetActive(false);
                Inky.SetActive(true);
                InkyScared.SetActive(false);
                Pinky.SetActive(true);
                PinkyScared.SetActive(false);
                Clyde.SetActive(true);
                ClydeScared.SetActive(false);

                WhiteBlinkyScared.SetActive(false);
                WhiteClydeScared.SetActive(false);
                WhiteInkyScared.SetActive(false);
                WhitePinkyScared.SetActive(false);
            }
        }
    }
}
