/*
 * Waits loadTimer seconds of real time and shows a Heyzap interstitial tagged crosspromo. It then
 * fetches the next one and destroys its own object, so it runs once.
 */
using UnityEngine;

public class GBNHZCrosspromoShow : MonoBehaviour {
	
	public float loadTimer=1;

	void Start () {
		
	}


    void Update()
    {
        loadTimer -= Time.unscaledDeltaTime;

        if (loadTimer < 0)
        {
            Heyzap.HZInterstitialAd.ShowWithOptions(
                    new Heyzap.HZShowOptions
                    {
                        Tag = "crosspromo"
                    });
            Heyzap.HZInterstitialAd.Fetch("crosspromo");
            Destroy(this.gameObject);
        }

    }


}
