/*
 * Runs a 3-2-1-GO countdown before play. While it counts, player movement, ghost setup and the
 * pause handler are disabled, and the player's rigidbody is kinematic. Below zero those components
 * are re-enabled, and a second later the display is hidden and this component disables itself.
 * Re-enabling it restarts the countdown through OnEnable.
 */
using UnityEngine;
using TMPro;

public class GameStartTimer : MonoBehaviour
{
    [SerializeField] private TMP_Text TimerText;
    [SerializeField] private GameObject TTOBJ;

    [SerializeField] private AudioSource StartSFX;

    [SerializeField] private Rigidbody PlayerRB;
    [SerializeField] private PlayerRBSuperBasicMovement PlayerMove;
    [SerializeField] private GameSetup GS;
    [SerializeField] private OpenAndClosePause OCP;

    private float BeginTimer = 3;

    /// <summary>
    /// Each flag makes its tick sound play once rather than every frame its number is shown.
    /// </summary>
    private bool PlayedOnce, PlayedTwice, PlayedThird, PlayedFourth;
    /// <summary>
    /// PlayedStartup is not cleared in OnEnable, so the start sound plays once per component
    /// lifetime.
    /// </summary>
    private bool PlayedStartup;

    private void Start()
    {
        BeginTimer = 3;
        TTOBJ.SetActive(true);
        PlayerMove.enabled = false;
        GS.enabled = false;
        OCP.enabled = false;
        PlayerRB.isKinematic = true;
    }
    /// <summary>
    /// OnEnable also runs before Start on first activation. What it adds is clearing the tick flags
    /// so a restart plays them again.
    /// </summary>
    private void OnEnable()
    {
        BeginTimer = 3;
        TTOBJ.SetActive(true);
        PlayerMove.enabled = false;
        GS.enabled = false;
        OCP.enabled = false;
        PlayerRB.isKinematic = true;
        PlayedOnce = false;
        PlayedTwice = false; 
        PlayedThird = false;
        PlayedFourth = false;
    }
    // Update is called once per frame
    void Update()
    {
        BeginTimer -= Time.deltaTime;

        Timeis0();
        TimerFunction();
    }

    void Timeis0()
    {
        // This runs every frame after zero until the component disables itself.
        if (BeginTimer < 0)
        {
            PlayerMove.enabled = true;
            GS.enabled = true;
            OCP.enabled = true;
            PlayerRB.isKinematic = false;
            if (!PlayedStartup)
            {
                StartSFX.GetComponent<AudioSource>().Play();
                PlayedStartup = true;
            }
        }
    }

    private void TimerFunction()
    {
        // 3, 2, 1, GO

        if (BeginTimer > 2)
        {
            TimerText.SetText("3");
            if (!PlayedOnce)
            {
                SoundManager.PlaySound("Tic");
                PlayedOnce = true;
            }
        }
        else if (BeginTimer > 1)
        {
            TimerText.SetText("2");
            if (!PlayedTwice)
            {
                SoundManager.PlaySound("Tic");
                PlayedTwice = true;
            }
        }
        else if (BeginTimer > 0)
        {
            TimerText.SetText("1");
            if (!PlayedThird)
            {
                SoundManager.PlaySound("Tic");
                PlayedThird = true;
            }
        }
        else if (BeginTimer > -1)
        {
            TimerText.SetText("GO");
            if (!PlayedFourth)
            {
                SoundManager.PlaySound("StartTic");
                PlayedFourth = true;
            }
        }
        else if (BeginTimer > -2)
        {
            TTOBJ.SetActive(false);
            
            enabled = false;
        }
    }
}
