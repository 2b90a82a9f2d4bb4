using UnityEngine;

/// <summary>
/// Keeps the chosen vehicle; iD is static so ModeSelection reads it to show the 500 or 1000 marker.
/// </summary>
public class VehicleSelect : MonoBehaviour {
	public static int iD;

	public void vehicleButtonListner(int value)
	{
		iD = value;
	}
}
