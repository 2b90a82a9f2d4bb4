/*
 * Handles the level-select buttons. Each LevelN method stores the level in the static LevelNum and
 * a weather mode in ModeSelection.ModeNumber, shows the loading screen and, three seconds later,
 * calls GamePlay to load the day off-road scene. Both values are static, so they survive the scene
 * load, where LevelManager and modenumber read them. Ads are initialised from both Awake and
 * Start.
 */
using UnityEngine;

public class Levels_ : MonoBehaviour {
	// 1 until a level button sets it, so the weather buttons play the first level.
	public static int LevelNum = 1;
	/// <summary>
	/// Stays visible during the three-second wait before the scene loads.
	/// </summary>
	public GameObject Loadingscreen;
	// Use this for initialization
	void Start () {
		// Called here and in Awake, so InitializAds runs twice each time this object loads.
		AdsTest.InitializAds();

			}

	void Awake()
	{
		AdsTest.InitializAds();
	}

	public void GamePlay()
	{
		// Every level loads the same scene; LevelManager then picks the level object from
		// LevelNum.
		Application.LoadLevel ("off-Road_Day");
	}

	public void Level1()
	{
		print ("1st level clicked");
		// Mode numbers match the ModeSelection weather buttons: 2 day, 3 snow, 4 steam, 5 rain.
		// Level 1 uses snow.
		ModeSelection.ModeNumber = 3;
		LevelNum = 1;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		// Invoke finds GamePlay by its name and waits in scaled time, so renaming the method
		// breaks the call without a compile error.
		Invoke ("GamePlay", 3);
	}

	public void Level2()
	{
		// Every level method follows the same steps as Level1 and differs only in its level and
		// mode pair; here it is level 2 with day.
		ModeSelection.ModeNumber = 2;
		LevelNum = 2;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level3()
	{
		ModeSelection.ModeNumber = 4;
		LevelNum = 3;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level4()
	{
		ModeSelection.ModeNumber = 5;
		LevelNum = 4;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level5()
	{
		ModeSelection.ModeNumber = 3;
		LevelNum = 5;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level6()
	{
		ModeSelection.ModeNumber = 4;
		LevelNum = 6;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level7()
	{
		ModeSelection.ModeNumber = 5;
		LevelNum = 7;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level8()
	{
		ModeSelection.ModeNumber = 2;
		LevelNum = 8;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level9()
	{
		ModeSelection.ModeNumber = 3;
		LevelNum = 9;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level10()
	{
		ModeSelection.ModeNumber = 3;
		LevelNum = 10;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level11()
	{
		ModeSelection.ModeNumber = 5;
		LevelNum = 11;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level12()
	{
		ModeSelection.ModeNumber = 4;
		LevelNum = 12;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level13()
	{
		ModeSelection.ModeNumber = 2;
		LevelNum = 13;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level14()
	{
		ModeSelection.ModeNumber = 5;
		LevelNum = 14;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

	public void Level15()
	{
		ModeSelection.ModeNumber = 3;
		LevelNum = 15;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}


	/// <summary>
	/// Levels 16 to 20 keep the same pattern. Each mode is set individually, not derived from the
	/// level number.
	/// </summary>
	public void Level16()
	{
		ModeSelection.ModeNumber = 2;
		LevelNum = 16;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}



	public void Level17()
	{
		ModeSelection.ModeNumber = 4;
		LevelNum = 17;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}


	public void Level18()
	{
		ModeSelection.ModeNumber = 5;
		LevelNum = 18;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}


	public void Level19()
	{
		ModeSelection.ModeNumber = 3;
		LevelNum = 19;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}


	public void Level20()
	{
		// Finishing this level stores 21 in Active_Levels.
		ModeSelection.ModeNumber = 2;
		LevelNum = 20;
		print (ModeSelection.ModeNumber);
		Loadingscreen.SetActive (true);
		Invoke ("GamePlay", 3);
	}

}
