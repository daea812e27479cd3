/*
 * While S, M and K are held together, the game leaves the menu: the menu camera and object are
 * hidden, and the player and SaveRam are shown. The joystick is shown only when PlayerMove is in
 * mobile mode.
 */
using UnityEngine;

public class EasterEggEnabler : MonoBehaviour
{
    [SerializeField]
    private PlayerRBSuperBasicMovement PlayerMove;

    [SerializeField]
    private GameObject MenuCam;
    [SerializeField]
    private GameObject Player;
    [SerializeField]
    private GameObject Joystick;
    [SerializeField]
    private GameObject SaveRam;
    [SerializeField]
    private GameObject MMOBJ;
 
    void Update()
    {
         if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.M) && Input.GetKey(KeyCode.K))
         {
            MenuCam.SetActive(false);
            MMOBJ.SetActive(false);
            Player.SetActive(true);
            SaveRam.SetActive(true);

            if(PlayerMove.UsingMobile == true)
            {
               Joystick.SetActive(true);
            }
         }
    }
}
