/*
 * Binds two volume sliders to exposed AudioMixer parameters and saves each value in PlayerPrefs;
 * Start copies the saved values back into the sliders.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;
    [SerializeField]
    private GameObject SettingsMenuOBJ, MainMenu;
    [SerializeField]
    private Slider AmbienceSlider, SFXSlider;
    // Start is called before the first frame update
    private void Start()
    {
        LoadSettings();
    }

    private void LoadSettings()
    {
        // GetFloat returns 0 for a key that was never saved, so on first launch both sliders start
        // at 0.
        AmbienceSlider.value = PlayerPrefs.GetFloat("Ambience");
        SFXSlider.value = PlayerPrefs.GetFloat("SFX");
    }
    public void SetAmbienceVolume(float Volume)
    {
        audioMixer.SetFloat("Ambience", Volume);
        PlayerPrefs.SetFloat("Ambience", Volume);
    }
    public void SetSFXVolume(float Volume)
    {
        audioMixer.SetFloat("SFX", Volume);
        PlayerPrefs.SetFloat("SFX", Volume);
    }
}
