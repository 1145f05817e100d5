using UnityEngine;

public class showInterstitial : MonoBehaviour {

	/// <summary>
	/// Shows an interstitial that is already loaded, then requests the next one.
	/// </summary>
	void Start () {
		AdMobAndroid.displayInterstital();
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
	}
}
