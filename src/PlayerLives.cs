/*
 * Each frame, the game-over screen is shown when Lives reaches zero, Lives is capped at six, an
 * extra life is granted when the score lands on a multiple of 15000, and five life icons are set
 * to match. The order is fixed in Update: the zero check and the cap run before AddLives, and the
 * icons are updated last.
 */
using UnityEngine;

public class PlayerLives : MonoBehaviour
{
    [SerializeField]
    private GameObject GameOverScreen;

    [SerializeField]
    private GameObject LUI1;
    [SerializeField]
    private GameObject LUI2;
    [SerializeField]
    private GameObject LUI3;
    [SerializeField]
    private GameObject LUI4;
    [SerializeField]
    private GameObject LUI5;

    /// <summary>
    /// Public so that other scripts, such as CheckCollision, can take lives away.
    /// </summary>
    public int Lives = 4;
    public ScoreManager SM; 

    private bool AddLive;
    private bool LiveAddedAlready;
    // Update is called once per frame
    void Update()
    {
      if (Lives == 0)
      {
         GameOverScreen.SetActive(true);
      }
      // The cap runs before AddLives. A life gained at 6 gives 7 for one frame, which
      // ChangeUILives ignores, and the next frame clamps it back to 6.
      if (Lives >= 6)
      {
         Lives = 6;
      }
      AddLives();

      ChangeUILives();
    }

    public void AddLives()
    {
      // For example, when the score reaches 15000 one life is added, and LiveAddedAlready stops
      // more lives from being added while the score stays at 15000. Once the score moves off the
      // multiple, the flag resets. A score that jumps past a multiple without landing on it grants
      // nothing.
      if(SM.Points % 15000 == 0 && SM.Points != 0)
      {
        AddLive = true;
      }
      else
      {
        LiveAddedAlready = false;
        AddLive = false;
      }

      if (AddLive == true)
      {
         if (LiveAddedAlready == false)
         {
          Lives += 1;
          AddLive = false;
          LiveAddedAlready = true;
         } 
      }
    }

    public void ChangeUILives()
    {
       // The icons show one fewer than Lives: 6 shows all five and 1 shows none. Any value outside
       // 1 to 6 leaves the icons as they were.
       if (Lives == 6)
       {
          LUI1.SetActive(true);
          LUI2.SetActive(true);
          LUI3.SetActive(true);
          LUI4.SetActive(true);
          LUI5.SetActive(true);
       }
       else if (Lives == 5)
       {
          LUI1.SetActive(true);
          LUI2.SetActive(true);
          LUI3.SetActive(true);
          LUI4.SetActive(true);
          LUI5.SetActive(false);
       }
       else if(Lives == 4)
       {
          LUI1.SetActive(true);
          LUI2.SetActive(true);
          LUI3.SetActive(true);
          LUI4.SetActive(false);
          LUI5.SetActive(false);
       }
       else if(Lives == 3)
       {
          LUI1.SetActive(true);
          LUI2.SetActive(true);
          LUI3.SetActive(false);
          LUI4.SetActive(false);
          LUI5.SetActive(false);
       }
       else if(Lives == 2)
       {
          LUI1.SetActive(true);
          LUI2.SetActive(false);
          LUI3.SetActive(false);
          LUI4.SetActive(false);
          LUI5.SetActive(false);
       }
       else if(Lives == 1)
       {
          LUI1.SetActive(false);
          LUI2.SetActive(false);
          LUI3.SetActive(false);
          LUI4.SetActive(false);
          LUI5.SetActive(false);
       }
    }
}
