/*
 * While Escape is held, each frame shows the menu camera and menu object and hides the player, the
 * joystick and the SaveRam object.
 */
using UnityEngine;

public class BTMM : MonoBehaviour
{
    [SerializeField]
    private GameObject MenuCam;
    [SerializeField]
    private GameObject MMOBJ;
    [SerializeField]
    private GameObject Player;
    [SerializeField]
    private GameObject Joystick;
    [SerializeField]
    private GameObject SaveRam;

    void Update()
    {
       // GetKey is true on every frame the key is down, so these calls repeat for as long as it is
       // held.
       if (Input.GetKey(KeyCode.Escape))
       {
          MenuCam.SetActive(true);
          MMOBJ.SetActive(true);
          Player.SetActive(false);
          Joystick.SetActive(false);
          SaveRam.SetActive(false);
       }
    }
}
