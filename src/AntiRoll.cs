/*
 * Works like an anti-roll bar between two wheel colliders: each physics step it measures how far
 * each suspension is extended, then pushes the body up on the more compressed side and down on the
 * other, in proportion to the difference.
 */
using UnityEngine;

/* this script must be placed at the Vehicle parent */

public class AntiRoll : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRollValue = 3000.0f;

	void FixedUpdate()
	{
		WheelHit hit;
		// A wheel off the ground counts as fully extended (1.0).
		float travelL = 1.0f;
		float travelR = 1.0f;
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
		{
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
		{
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		
		// Example: travelL 0.8 and travelR 0.3 give (0.5 × 3000) = 1500, so the left side is
		// pushed down and the right side up by 1500.
		float AntiRollForce = (travelL - travelR) * AntiRollValue;

		if (groundedL) GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * -AntiRollForce, WheelL.transform.position);
		if (groundedR) GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * AntiRollForce, WheelR.transform.position);
	}
}
