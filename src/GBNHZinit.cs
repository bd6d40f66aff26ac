/*
 * Starts the Heyzap SDK, optionally opens its mediation test suite, and prefetches an
 * interstitial.
 */
using UnityEngine;

public class GBNHZinit : MonoBehaviour {

	public bool testAds;


	void Start () {
		Heyzap.HeyzapAds.start("YOUR_PUBLISHER_ID", 1);
		Debug.Log("HEYZAP IS LOADED");
		
		if (testAds) Heyzap.HeyzapAds.ShowMediationTestSuite();

		Heyzap.HZInterstitialAd.Fetch ();
	}
	
}
