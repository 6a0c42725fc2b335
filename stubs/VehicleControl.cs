// Stand-in for the vehicle-physics package's car controller: while enabled and its Rigidbody is
// not kinematic, it drives the car forward by accel and turns it by steer; brake holds it still.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float accel;
	public float steer;
	public bool brake;

	// Units a second at full accel, and degrees a second at full steer.
	const float TopSpeed = 20f;
	const float TurnRate = 45f;

	void FixedUpdate()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body == null || body.isKinematic || brake) return;
		transform.Rotate(new Vector3(0, steer * TurnRate * Time.fixedDeltaTime * System.Math.Sign(accel), 0));
		transform.Translate(Vector3.forward * (accel * TopSpeed * Time.fixedDeltaTime));
	}
}
