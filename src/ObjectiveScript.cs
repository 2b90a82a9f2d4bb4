/*
 * Holds the level paused with the objective panel until BtnOk resumes play. BtnFill starts the
 * fill effect, shows wheat on the truck after 3 seconds and completes the level after 4.
 */
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {
	public GameObject objective;
	public GameObject PauseMenu;
	public GameObject particleSys;
	public GameObject wheatontruck;
	public bool steerDisable;

	void Start () {
		// Invoke timers also run in scaled time, so BtnFill only counts down after BtnOk has
		// restored the time scale.
		Time.timeScale = 0;
		PlayerPrefs.SetInt("Objective",0);

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	void PauseFunction()
	{
		PauseMenu.SetActive(true);
	}

	public void BtnOk()
	{
		Time.timeScale = 1;
		objective.SetActive (false);
		PlayerPrefs.SetInt("Objective",1);

	}

	public void BtnFill()
	{
		particleSys.SetActive(true);

		Invoke("WheatActive", 3);
		Invoke("Gameover", 4);
	}

	public void WheatActive()
	{
		
		wheatontruck.SetActive  (true);
	}

	public void Gameover()
	{
		// Same unlock rule as LevelCompleteScript: the next level, and the stored value only grows.
		if(PlayerPrefs.GetInt("Active_Levels") <Levels_.LevelNum + 1)
		{
			PlayerPrefs.SetInt("Active_Levels", Levels_.LevelNum + 1);
		}
		// Earning is set to 200 each time rather than added to.
		PlayerPrefs.SetInt("Earning",200);
		PlayerPrefs.SetString("GameOver","LevelComplete");
		Application.LoadLevel ("Game Over");
	}
}
