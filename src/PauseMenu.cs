/*
 * Pause overlay. When first enabled, it freezes time and pauses the six audio sources, and its
 * buttons resume, reload the scene, go to the main menu or quit. Resume restores time and audio,
 * hides the overlay and sets the cursor according to CheckMobile. Restart and MainMenu unpause the
 * audio before leaving the scene. MainMenu also destroys the "256Manager" object found at Start,
 * if there was one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject OBJPauseMenu;
    [SerializeField]
    private AudioSource Ambience,
                        SoundManage,
                        G1,
                        G2,
                        G3,
                        G4;
    [SerializeField]
    private CheckMobile CMO;
    private GameObject LevelManage;
    // Start is called before the first frame update
    void Start()
    {
        // A timeScale of zero stops time-scaled updates and physics until Resume or Restart sets
        // it back to 1.
        Time.timeScale = 0;
        if (GameObject.Find("256Manager") != null)
        {
            // If no object has that name, the field stays null and MainMenu skips the destroy.
            LevelManage = GameObject.Find("256Manager").gameObject;
        }
        Ambience.GetComponent<AudioSource>().Pause();
        SoundManage.GetComponent<AudioSource>().Pause();
        G1.GetComponent<AudioSource>().Pause();
        G2.GetComponent<AudioSource>().Pause();
        G3.GetComponent<AudioSource>().Pause();
        G4.GetComponent<AudioSource>().Pause();
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the cursor unlocked every frame while the overlay is active so its buttons can be
        // clicked.
        Cursor.lockState = CursorLockMode.None;
    }
    public void Resume()
    {
        Ambience.GetComponent<AudioSource>().UnPause();
        SoundManage.GetComponent<AudioSource>().UnPause();
        G1.GetComponent<AudioSource>().UnPause();
        G2.GetComponent<AudioSource>().UnPause();
        G3.GetComponent<AudioSource>().UnPause();
        G4.GetComponent<AudioSource>().UnPause();
        SoundManager.PlaySound("MBC");
        OBJPauseMenu.SetActive(false);
        Time.timeScale = 1;
        if(!CMO.OnMobile)
        {
            // On desktop the cursor is locked again for play; on mobile it is left unlocked.
            Cursor.lockState = CursorLockMode.Locked;
        }
        else if(CMO.OnMobile)
        {
            Cursor.lockState = CursorLockMode.None;
        }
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
        OBJPauseMenu.SetActive(false);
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
        if(LevelManage != null)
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
