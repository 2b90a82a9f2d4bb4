using UnityEngine;

public class modenumber : MonoBehaviour {
	public GameObject Snow;
	public GameObject Rain;
	public GameObject RainEffect;
	public GameObject Steam;

	/// <summary>
	/// Expects at least 4 materials: index 0 snow, 1 steam, 2 rain, 3 day.
	/// </summary>
	public Material[] skyboxNight;
	// Use this for initialization
	void Awake () 
	{
		// Runs in Awake so the sky and weather objects are set before any Start. Mode 2 turns all
		// three weather objects off; a mode outside 2 to 5 changes nothing.
		if(ModeSelection.ModeNumber==2)
		{
			print(ModeSelection.ModeNumber);
			RenderSettings.skybox=skyboxNight[3];
			Snow.SetActive(false);
			Rain.SetActive(false);
			Steam.SetActive(false);
		}
		if(ModeSelection.ModeNumber==3)
		{
			print(ModeSelection.ModeNumber);
			RenderSettings.skybox=skyboxNight[0];
			Steam.SetActive(false);
			Rain.SetActive(false);
			print(Snow.name);
		}

		if(ModeSelection.ModeNumber==4)
		{
			print(ModeSelection.ModeNumber);
			RenderSettings.skybox=skyboxNight[1];
			
			Rain.SetActive(false);
			Snow.SetActive(false);
			print(Steam.name);
		}

		if(ModeSelection.ModeNumber==5)
		{
			print(ModeSelection.ModeNumber);
			RenderSettings.skybox=skyboxNight[2];
			
			Snow.SetActive(false);
			Steam.SetActive(false);
			print(Rain.name);
		}
	
	}

	void Update () {
	
	}
	}
