/*
 * Loads the game's sound effects from Resources at start and plays them by short string key
 * through one shared AudioSource. Everything is static, so any script can call PlaySound without
 * holding a reference.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public static AudioClip MenuButtonClick, PelletEat, PelletSiren, DeadSFX, GhostAte, High, Tick, StartTick;
    /// <summary>
    /// audioSrc is assigned only in Start, from the AudioSource on the same object, and PlaySound
    /// depends on that having run.
    /// </summary>
    static AudioSource audioSrc;

    void Start()
    {
        MenuButtonClick = Resources.Load<AudioClip>("Click");
        PelletEat = Resources.Load<AudioClip>("Waka");
        PelletSiren = Resources.Load<AudioClip>("PowerPelletSiren");
        DeadSFX = Resources.Load<AudioClip>("Death");
        GhostAte = Resources.Load<AudioClip>("GhostEat");
        High = Resources.Load<AudioClip>("HighScore");
        Tick = Resources.Load<AudioClip>("Tick");
        StartTick = Resources.Load<AudioClip>("StartTick");
        audioSrc = GetComponent<AudioSource>();
    }

    public static void PlaySound(string clip)
    {
        // Keys must match exactly, and an unlisted key plays nothing. PlayOneShot lets several
        // clips overlap.
        switch (clip)
        {
            case "MBC":
                audioSrc.PlayOneShot(MenuButtonClick);
                break;

            case "Eat":
                audioSrc.PlayOneShot(PelletEat);
                break;

            case "PPS":
                audioSrc.PlayOneShot(PelletSiren);
                break;

            case "Dead":
                audioSrc.PlayOneShot(DeadSFX);
                break;

            case "GE":
                audioSrc.PlayOneShot(GhostAte);
                break;

            case "HS":
                audioSrc.PlayOneShot(High);
                break;

            case "Tic":
                audioSrc.PlayOneShot(Tick);
                break;

            case "StartTic":
                audioSrc.PlayOneShot(StartTick);
                break;
        }
    }
}
