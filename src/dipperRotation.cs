using UnityEngine;

/// <summary>
/// Turns the excavator's dipper about x from the joystick; GoldLoadingScript disables it once the
/// gold is dumped.
/// </summary>
public class dipperRotation : MonoBehaviour {
	public float speed = 30;

	void Update () {
		transform.Rotate (Input.GetAxis ("Vertical") * speed * Time.deltaTime, 0, 0);
	}
}
