/*
 * Escape toggles a pause. The first press pauses six audio sources, shows the pause screen and
 * stops game time. The next press reverses all of this and sets the cursor lock depending on
 * whether CMO reports mobile. isPaused records which state is current.
 */
using UnityEngine;

public class OpenAndClosePause : MonoBehaviour
{
    [SerializeField]
    private GameObject PauseScreen;
    private bool isPaused;
    [SerializeField]
    private CheckMobile CMO;

    [SerializeField]
    private AudioSource Ambience;
    [SerializeField]
    private AudioSource SoundManage;
    [SerializeField]
    private AudioSource G1;
    [SerializeField]
    private AudioSource G2;
    [SerializeField]
    private AudioSource G3;
    [SerializeField]
    private AudioSource G4;

    void Update()
    {
        // GetKeyDown is true only on the frame of the press, so holding Escape toggles once.
        // Update still runs when timeScale is 0, which is why unpausing works.
        if(Input.GetKeyDown(KeyCode.Escape) && !isPaused)
        {
          Ambience.GetComponent<AudioSource>().Pause();
          SoundManage.GetComponent<AudioSource>().Pause();
          G1.GetComponent<AudioSource>().Pause();
          G2.GetComponent<AudioSource>().Pause();
          G3.GetComponent<AudioSource>().Pause();
          G4.GetComponent<AudioSource>().Pause();
          PauseScreen.SetActive(true);
          isPaused = true;
          Time.timeScale = 0f;
          return;

        }
        else if (Input.GetKeyDown(KeyCode.Escape) && isPaused)
        {
           Ambience.GetComponent<AudioSource>().UnPause();
           SoundManage.GetComponent<AudioSource>().UnPause();
           G1.GetComponent<AudioSource>().UnPause();
           G2.GetComponent<AudioSource>().UnPause();
           G3.GetComponent<AudioSource>().UnPause();
           G4.GetComponent<AudioSource>().UnPause();
           PauseScreen.SetActive(false);
           isPaused = false;
           // The lock is set first and then overridden. The cursor ends up locked off mobile and
           // free on mobile.
           Cursor.lockState = CursorLockMode.Locked;
           if(CMO.OnMobile == false)
           {
             Cursor.lockState = CursorLockMode.Locked;
           }
           else if (CMO.OnMobile == true)
           {
             Cursor.lockState = CursorLockMode.None ;
           }


           // Game time starts again only after the audio and screen have been restored.
           Time.timeScale = 1f;
        }
    }
}
