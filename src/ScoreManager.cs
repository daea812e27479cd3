/*
 * Tracks the current score and the saved best score, shown in the menu or during play. Whenever
 * points exceed the best, the best is updated and written to PlayerPrefs. A high-score sound plays
 * only the first time this happens.
 */
using UnityEngine;
using TMPro;

public class ScoreManager : MonoBehaviour
{
    public int Points;
    private int BestPoints;
    private string highScoreKey = "highScore";
    [SerializeField] private TMP_Text ScoreText, MenuScoreText;
    [SerializeField] private bool InMenu;
    private bool SoundPlayed;

    private void Start()
    {
        // Defaults to 0 when nothing has been saved yet.
        BestPoints = PlayerPrefs.GetInt(highScoreKey, 0);
        if (InMenu)
        {
            MenuScoreText.SetText(BestPoints.ToString());
        }
    }

    private void Update()
    {
        if (!InMenu)
        {
            ScoreText.SetText("Points: " + Points);
        }
        SaveHighest();
    }

    void SaveHighest()
    {
        // With a best of 500, reaching 510 plays the sound and saves 510; reaching 520 saves again
        // silently.
        if (Points > BestPoints)
        {
            if (!SoundPlayed)
            {
                SoundManager.PlaySound("HS");
                SoundPlayed = true;
            }
            BestPoints = Points;
            PlayerPrefs.SetInt(highScoreKey, Points);
        }
    }
}
