/*
 * A joystick that adds nothing and keeps all of the base class behaviour.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{

}
