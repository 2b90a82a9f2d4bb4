/*
 * Main menu controller. It swaps menu panels, loads the day or night scene with a weather mode in
 * the static ModeNumber, and locks level buttons past the saved Active_Levels count. Start sets
 * both saved keys to 1 on the first run and then applies the locks. Update shows a price marker
 * for VehicleSelect.iD.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelection : MonoBehaviour {
	public static int ModeNumber;
	public GameObject Modeselection_1;
	public GameObject CareerMode;
	public GameObject Carselect;
	public GameObject MainMenu;
	public GameObject LevelSelect;
	public Button[] _lvlbtn;
	public Button[] _levelLck;

	public Levels_ levell;

	public GameObject _500;
	public GameObject _1000;
	void Start () {

		if(!PlayerPrefs.HasKey("_levels"))
		{
			PlayerPrefs.SetInt("_levels",1);
		}

		if(!PlayerPrefs.HasKey("Active_Levels"))
		{
			PlayerPrefs.SetInt("Active_Levels",1);
		}
		ActiveLevels ();
	}

	public void levelButtonListner(int value)
	{
		Debug.Log ("1111");
		PlayerPrefs.SetInt("_levels",value);
		Debug.Log ("2222");
	}

	public void ActiveLevels()
	{
		for(int i=0;i<_lvlbtn.Length;i++)
		{
			// Example: with Active_Levels 3, buttons 0 to 2 are usable and lock icons show from
			// index 3. _levelLck needs at least as many entries as _lvlbtn.
			if(i<PlayerPrefs.GetInt("Active_Levels",1))
			{
				_lvlbtn[i].interactable=true;
				_levelLck[i].gameObject.SetActive(false);
			}
			else
			{
				_lvlbtn[i].interactable=false;
				_levelLck[i].gameObject.SetActive(true);
			}
		}
	
	}	

	public void Night()
	{
		// ModeNumber is not set here, so the last stored mode carries over.
		Application.LoadLevel ("Off-Road_Night");
	}
	 
	public void PlayButton()
	{
		Carselect.SetActive (true);
		MainMenu.SetActive (false);
	}

	public void BackButton()
	{
		Carselect.SetActive (false);
		MainMenu.SetActive (true);
	}

	public void Day()
	{
		ModeNumber = 2;
		Application.LoadLevel ("off-Road_Day");
	}

	public void Snow()
	{
		ModeNumber = 3;
		print (ModeNumber);
		Application.LoadLevel ("off-Road_Day");
	}

	public void Steam()
	{
		ModeNumber = 4;
		print (ModeNumber);
		Application.LoadLevel ("off-Road_Day");
	}

	public void Rain()
	{
		ModeNumber = 5;
		print (ModeNumber);
		Application.LoadLevel ("off-Road_Day");
	}

	public void StartButton()
	{
		Carselect.SetActive (false);
		CareerMode.SetActive (false);
		Modeselection_1.SetActive (true);
	}
	public void NextButton()
	{
		Carselect.SetActive (false);
		LevelSelect.SetActive (true);
	}
	void Update () {
		// iD 1 shows _500, iD 2 shows _1000 and iD 0 hides both. Any other value leaves the
		// markers as they were.
		if (VehicleSelect.iD == 1) {
			_500.SetActive (true);
			_1000.SetActive (false);
				}

		if (VehicleSelect.iD == 0) {
			_1000.SetActive (false);
			_500.SetActive (false);
				}

		if (VehicleSelect.iD == 2) {
			_500.SetActive (false);
			_1000.SetActive (true);
				}
	}
}
