/*
 * Runs the level loop each frame. When no Pellet-tagged object remains, it respawns pellets,
 * refills super pellets if any are missing, speeds up the four ghost agents, advances the level
 * counter and swaps in a random layout. From level 256 on, a dedicated level object replaces the
 * layout. A short-lived levelBeat flag tells the super pellet manager that a new set was just
 * spawned.
 */
using UnityEngine;
using UnityEngine.AI;
using TMPro;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GameObject Pellets, SuperPellets;

    [SerializeField] private GameObject Level256;
    [SerializeField] private GameObject[] Levels;
    /// <summary>
    /// Found by the Level tag at the start of each Update, before any new layout is instantiated,
    /// so Destroy removes the old layout rather than the new one.
    /// </summary>
    private GameObject CurrentLevel;

    int Level = 1;

    [SerializeField] private NavMeshMovement NMMB, NMMP, NMMI, NMMC;
    [SerializeField] private SuperPelletManager SPM;

    private float BoolShutoff;
    public bool levelBeat;

    [SerializeField] private TMP_Text LevelText;
    private LevelManager LM;
    private GameObject LevelManage;

    // Start is called before the first frame update
    void Start()
    {
        CheckManager();
    }

    // Update is called once per frame
    void Update()
    {
        LevelText.SetText("Level: " + Level);

        CurrentLevel = GameObject.FindWithTag("Level");
        // Assigns and tests in one step, since a missing Unity object converts to false. While the
        // manager object exists and asks for it, the level is held at 256 every frame.
        if (LevelManage = GameObject.Find("256Manager"))
        {
            if (LM.PlayOn256)
            {
                Level = 256;
            }
        }
        CheckPellets();
        CheckBeaten();
        Create256();
    }

    private void CheckManager()
    {
        if (GameObject.Find("256Manager") != null)
        {
            LevelManage = GameObject.Find("256Manager").gameObject;
        }
        if (LevelManage != null)
        {
            LM = LevelManage.GetComponent<LevelManager>();
        }
    }

    private void CheckPellets()
    {
        if (GameObject.FindWithTag("Pellet") == null)
        {
            Instantiate(Pellets);

            //If the super pellets are gone
            if (GameObject.FindWithTag("SPGroup") == null || SPM.SPellet1 == null || SPM.SPellet2 == null || SPM.SPellet3 == null || SPM.SPellet4 == null)
            {
                Instantiate(SuperPellets);
            }

            // Each clear adds 0.3, so ten clears add 3 to a ghost's speed. NavMeshMovement caps
            // the speed at 30.
            NMMB.GetComponent<NavMeshAgent>().speed += 0.3f;
            NMMP.GetComponent<NavMeshAgent>().speed += 0.3f;
            NMMI.GetComponent<NavMeshAgent>().speed += 0.3f;
            NMMC.GetComponent<NavMeshAgent>().speed += 0.3f;

            Level++;

            if (Level <= 255)
            {
                int LevelIndex = Random.Range(0, Levels.Length);
                Instantiate(Levels[LevelIndex]);
                Destroy(CurrentLevel);
            }

            levelBeat = true;
        }
    }

    private void CheckBeaten()
    {
        if (levelBeat)
        {
            BoolShutoff += Time.deltaTime;
            // levelBeat stays true for about 0.1 seconds of frame time and then resets.
            if (BoolShutoff >= .1f)
            {
                levelBeat = false;
                BoolShutoff = 0;
            }
        }

    }

    private void Create256()
    {
        if (Level >= 256 || Level == 256)
        {
            // Instantiate names copies with a (Clone) suffix, so this check spawns the 256 level
            // only once.
            if (GameObject.Find("Level256(Clone)") == null)
            {
                Instantiate(Level256);
            }
            Destroy(CurrentLevel);
        }
    }
}
