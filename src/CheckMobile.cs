/*
 * Holds one public flag, OnMobile, with no behaviour of its own.
 */
using UnityEngine;

public class CheckMobile : MonoBehaviour
{
    public bool OnMobile;
}
