/*
 * Hides every level object, then shows levels[LevelNum - 1], so level 1 is element 0.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GameObject[] levels;
	void Start () {
	
		for(int i =0; i < levels.Length;i++)
		{
				levels[i].SetActive(false);
		}

				levels[Levels_.LevelNum-1].SetActive (true);
	}
	void Update () {
	
	}
}
