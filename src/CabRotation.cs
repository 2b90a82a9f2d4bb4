using UnityEngine;

/// <summary>
/// Turns the excavator's cab about y from the joystick; GoldLoadingScript disables it once the gold
/// is dumped.
/// </summary>
public class CabRotation : MonoBehaviour {
	public float speed = 30;

	void Update () {
		transform.Rotate (0, Input.GetAxis ("Horizontal") * speed * Time.deltaTime, 0);
	}
}
