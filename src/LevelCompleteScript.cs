using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {
public int Alpha;
	void Start () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Vehicle") 
		{
			// The saved unlock value only grows; finishing level LevelNum unlocks the next one.
			if(PlayerPrefs.GetInt("Active_Levels") <Levels_.LevelNum + 1)
			{
				PlayerPrefs.SetInt("Active_Levels", Levels_.LevelNum + 1);
			}

			Application.LoadLevel("Game Over");
		}
	}
	void Update () {
	
	}
}
