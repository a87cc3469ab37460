/*
 * Turns a visible wheel to match its WheelCollider's rotation and steer angle, and spins it from
 * the collider's rpm.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {


	public WheelCollider correspondingCollider;
	public float rotationValue;
	public float tresHold = 0.55f;

	RaycastHit hit;
	Vector3 wheelPos;

	void Update ()
	{
		transform.rotation = correspondingCollider.transform.rotation * Quaternion.Euler (rotationValue, correspondingCollider.steerAngle, 0);
		// rpm times 6 gives degrees per second, since one turn is 360 degrees and a minute is 60
		// seconds; 100 rpm adds 600 degrees a second.
		rotationValue += correspondingCollider.rpm * 6 * Time.deltaTime;
	}
}
