/*
 * Runs the main menu scene. Each frame it eases the camera toward one of two anchors and shows or
 * hides panels according to three mode flags. Play loads the Game scene directly. Play256 sets a
 * flag on the LevelManager and keeps that object alive across the load. Settings, Credits and
 * their quit buttons only change the flags, and Update does the visible work.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private float CamMovementSpeed = 5f, RotationSpeed = 200f;
    public bool InMainMenu = true;
    [SerializeField]
    private GameObject Player, MMOBJ, SettingsMenu, LevelManage;
    [SerializeField]
    private LevelManager LM;
    [SerializeField]
    private GameObject Camera;
    [SerializeField]
    private Transform CamPos1, CamPos2;
    public bool InSettings;
    public bool InCredits;
    void Start()
    {
        Time.timeScale = 1;
    }

    void Update()
    {
        // Exactly one flag should be true; any other combination matches no branch and leaves the
        // camera and panels as they are.
        if (InMainMenu && !InSettings && !InCredits)
        {
            // Lerp with deltaTime * speed covers a fraction of the remaining distance each frame
            // (5 * 0.02 s = 10%), so the camera eases in. RotateTowards turns at most
            // RotationSpeed degrees per second, which is 200 by default.
            Camera.transform.position = Vector3.Lerp(Camera.transform.position, CamPos1.position, Time.deltaTime * CamMovementSpeed);
            Camera.transform.rotation = Quaternion.RotateTowards(Camera.transform.rotation, CamPos1.rotation, Time.deltaTime * RotationSpeed);
            // With the player active, the menu is hidden and the cursor is locked for play;
            // otherwise the menu shows with a free cursor.
            if (Player.activeInHierarchy == true)
            {
                SettingsMenu.SetActive(false);
                MMOBJ.SetActive(false);
                Cursor.lockState = CursorLockMode.Locked;
            }
            else if (Player.activeInHierarchy == false)
            {
                SettingsMenu.SetActive(false);
                MMOBJ.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
            }
        }
        else if(!InMainMenu && InSettings && !InCredits)
        {
            Camera.transform.position = Vector3.Lerp(Camera.transform.position, CamPos1.position, Time.deltaTime * CamMovementSpeed);
            Camera.transform.rotation = Quaternion.RotateTowards(Camera.transform.rotation, CamPos1.rotation, Time.deltaTime * RotationSpeed);
            MMOBJ.SetActive(false);
            SettingsMenu.SetActive(true);
        }
        else if (!InMainMenu && !InSettings && InCredits)
        {
            Camera.transform.position = Vector3.Lerp(Camera.transform.position, CamPos2.position, Time.deltaTime * CamMovementSpeed);
            Camera.transform.rotation = Quaternion.RotateTowards(Camera.transform.rotation, CamPos2.rotation, Time.deltaTime * RotationSpeed);
            MMOBJ.SetActive(false);
            SettingsMenu.SetActive(false);
        }
    }
    public void Play()
    {
        SoundManager.PlaySound("MBC");
        SceneManager.LoadScene("Game");
    }
    public void Play256()
    {
        SoundManager.PlaySound("MBC");
        LM.PlayOn256 = true;
        // DontDestroyOnLoad keeps this object when Game loads; otherwise it would be unloaded
        // along with the menu scene.
        DontDestroyOnLoad(LevelManage);
        SceneManager.LoadScene("Game");
    }
    public void Settings()
    {
        SoundManager.PlaySound("MBC");
        InCredits = false;
        InMainMenu = false;
        InSettings = true;
    }
    public void QuitSettings()
    {
        SoundManager.PlaySound("MBC");
        InCredits = false;
        InMainMenu = true;
        InSettings = false;
    }
    public void Credits()
    {
        SoundManager.PlaySound("MBC");
        InCredits = true;
        InMainMenu = false;
        InSettings = false;
    }
    public void QuitCredits()
    {
        SoundManager.PlaySound("MBC");
        InCredits = false;
        InMainMenu = true;
        InSettings = false;
    }
    public void Quit()
    {
        SoundManager.PlaySound("MBC");
        Application.Quit();
    }
}
