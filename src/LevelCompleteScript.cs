using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {
public int Alpha;
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Vehicle") 
		{
			// The saved unlock value only grows; the scene build index minus 2 is taken as the
			// level number.
			if(PlayerPrefs.GetInt("Active_Levels") <Application.loadedLevel - 2)
			{
				PlayerPrefs.SetInt("Active_Levels", Application.loadedLevel - 2);
			}

			Application.LoadLevel("Game Over");
		}
	}
	void Update () {
	
	}
}
