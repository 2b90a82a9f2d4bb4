// Stand-in for the ad service, which is not rebuilt: the game only initialises it, and no ads are
// served here.
using UnityEngine;

public static class AdsTest {
	public static void InitializAds()
	{
		Debug.Log ("Ads initialised");
	}
}
