/*
 * On each physics step, rb is pushed across the horizontal plane by the joystick's two axes.
 */
using UnityEngine;

public class JoystickPlayerExample : MonoBehaviour

{
	public float speed;
	public VariableJoystick variableJoystick;
	public Rigidbody rb;

	public void FixedUpdate ()
	{
		Vector3 direction = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
		// VelocityChange ignores mass; the push is scaled by speed and the fixed timestep.
		rb.AddForce (direction * speed * Time.fixedDeltaTime, ForceMode.VelocityChange);
	}
}
