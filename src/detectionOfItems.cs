/*
 * Counts pickups in two ways. An Item entering the trigger is destroyed and added to two labels. A
 * Vehicle entering it destroys this object and adds 100 to the saved Coins total.
 */
using UnityEngine;
using UnityEngine.UI;

public class detectionOfItems : MonoBehaviour {
	public Text score1;
	public static int CoinsDetection=0;

	public Text coin1;
	public Text box;
	public int BoxDrop;
	public Text boxdroped;
	float score =1;
	void Start () 
	{
		CoinsDetection=PlayerPrefs.GetInt ("Coins", 0); 
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Item"))
		{
			print("detected");

			BoxDrop++;
			box.text=BoxDrop.ToString();
			boxdroped.text=BoxDrop.ToString();
			print ("score " + score);
			Destroy(other.gameObject);
		}

		if (other.gameObject.CompareTag("Vehicle")) {
			print("detected");
			// Destroy takes effect at the end of the frame, so the coin update below still runs.
			Destroy (gameObject);
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + 100);
			CoinsDetection= PlayerPrefs.GetInt("Coins", 0);
			coin1.text=CoinsDetection.ToString();
		}
	}
	void Update () {
	
	}
}
