/*
 * When first enabled, it freezes game time, pauses the six assigned audio sources, hides the start
 * timer and shows the points held by the ScoreManager. Its button handlers reload the current
 * scene, go to the main menu or quit. Restart and MainMenu unpause the audio and play a click
 * sound first. An object named "256Manager", if one exists at Start, is remembered so that
 * MainMenu can destroy it before loading the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameOverAndWinScreen : MonoBehaviour
{
    [SerializeField]
    private GameObject Screen, StartTimer;
    [SerializeField]
    private TMP_Text ScoreText;
    [SerializeField]
    private AudioSource Ambience, 
                        SoundManage, 
                        G1, 
                        G2,
                        G3,
                        G4;
    private GameObject LevelManage;
    [SerializeField]
    private ScoreManager SM;
    void Start()
    {
        // A timeScale of zero halts time-scaled movement and physics while the screen is open;
        // Restart sets it back to 1.
        Time.timeScale = 0;
        if (GameObject.Find("256Manager") != null)
        {
            LevelManage = GameObject.Find("256Manager").gameObject;
        }
        Ambience.GetComponent<AudioSource>().Pause();
        SoundManage.GetComponent<AudioSource>().Pause();
        G1.GetComponent<AudioSource>().Pause();
        G2.GetComponent<AudioSource>().Pause();
        G3.GetComponent<AudioSource>().Pause();
        G4.GetComponent<AudioSource>().Pause();
        StartTimer.SetActive(false);
        ScoreText.SetText("Score: " + SM.Points.ToString());
    }

    void Update()
    {
        // Reapplied every frame so the cursor stays unlocked for the buttons while this screen is
        // active.
        Cursor.lockState = CursorLockMode.None;
    }
    public void Restart()
    {
        Ambience.GetComponent<AudioSource>().UnPause();
        SoundManage.GetComponent<AudioSource>().UnPause();
        G1.GetComponent<AudioSource>().UnPause();
        G2.GetComponent<AudioSource>().UnPause();
        G3.GetComponent<AudioSource>().UnPause();
        G4.GetComponent<AudioSource>().UnPause();
        SoundManager.PlaySound("MBC");
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Screen.SetActive(false);
        Time.timeScale = 1;
    }
    public void MainMenu()
    {
        Ambience.GetComponent<AudioSource>().UnPause();
        SoundManage.GetComponent<AudioSource>().UnPause();
        G1.GetComponent<AudioSource>().UnPause();
        G2.GetComponent<AudioSource>().UnPause();
        G3.GetComponent<AudioSource>().UnPause();
        G4.GetComponent<AudioSource>().UnPause();
        SoundManager.PlaySound("MBC");
        if (LevelManage != null)
        {
            Destroy(LevelManage);
        }
        SceneManager.LoadScene("MainMenu");
    }
    public void Quit()
    {
        SoundManager.PlaySound("MBC");
        Application.Quit();
    }
}
