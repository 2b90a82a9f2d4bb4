/*
 * Runs a two-stage gold loading task from trigger contacts. Touching a GoldTiles collider fills
 * the bucket and moves the guide arrow to the truck. Reaching the GoldTrig trigger shows gold on
 * the truck, lets the bucket pieces fall and disables the joystick, cab and dipper controls.
 */
using UnityEngine;

public class GoldLoadingScript : MonoBehaviour {
	public GameObject GoldForTruck;
	public GameObject GoldInBucket;
	public GameObject Button;
	public GameObject JoyStick;
	public GameObject ArrowGold;
	public GameObject ArrowTruck;
	public GameObject GoldOnTruck;
	public Transform Goldi;


	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "GoldTiles") {

			Destroy(ArrowGold);
			ArrowTruck.SetActive(true);
			GoldForTruck.SetActive (false);
			GoldInBucket.SetActive (true);
				}
		
		if (other.gameObject.name.Equals ("GoldTrig")) 
		{
			Destroy(ArrowTruck);
			Debug.Log("Here to turn on the gold");
			GoldOnTruck=GameObject.FindGameObjectWithTag("GoldTurnOn");
			Goldi=GoldOnTruck.transform.GetChild(0);
			Goldi.gameObject.SetActive(true);
		
			// Turning on gravity lets each piece in the bucket fall.
			for (int i=GoldInBucket.transform.childCount-1; i>=0; i--) 
			{
				GoldInBucket.transform.GetChild(i).GetComponent<Rigidbody>().useGravity=true;
			}

			JoyStick=GameObject.FindGameObjectWithTag("JoyStick");
			JoyStick.SetActive(false);
			// Expects the CabRotation component three parents up and dipperRotation on the direct
			// parent.
			transform.parent.parent.parent.GetComponent<CabRotation>().enabled=false;
			
			
			transform.parent.GetComponent<dipperRotation>().enabled=false;
			
			Button.SetActive(true);
		}
	}
	void Update () {
	
	}
}
