// Stand-in for the AdMob plug-in for Android, an ad service that cannot be had here and is not
// rebuilt: a requested interstitial is a blank one kept for its ad unit, and nothing goes over
// the network.
using UnityEngine;

public static class AdMobAndroid
{
	static string loadedAdUnit;

	public static void requestInterstital(string adUnitId)
	{
		loadedAdUnit = adUnitId;
	}

	// Shows the loaded interstitial, once; with none loaded it shows nothing.
	public static void displayInterstital()
	{
		if (loadedAdUnit == null) return;
		Debug.Log("Interstitial shown for ad unit " + loadedAdUnit);
		loadedAdUnit = null;
	}
}
