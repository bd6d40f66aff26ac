/*
 * Shows Heyzap interstitials on a real-time countdown and pauses the game while one is displayed.
 * A listener registered in Awake freezes time and mutes audio on show, and restores both and
 * fetches a new ad on hide. OnEnable and Show set the countdown short so an ad appears soon after
 * loading. Update shows one when the countdown passes zero, and ShowNow shows one at once if it is
 * available.
 */
using UnityEngine;

public class GBNHZshow : MonoBehaviour
{
    
    public float t;
    public bool showOnEnable = true;

    public float loadtime = 1f;
    public float updatetime = 120f;

    bool isPause = false;

    void Awake()
    {
        // Assign this method to be called when the ad state changes.
        Heyzap.HZInterstitialAd.AdDisplayListener listener = delegate (string adState, string adTag) {

            if (adState.Equals("show")) { PauseOn(); }

            if (adState.Equals("hide")) { PauseOff(); Heyzap.HZInterstitialAd.Fetch(); }

            if (adState.Equals("click"))
            {
                // Ad was clicked by user
            }
            if (adState.Equals("failed"))
            {
                // Ad could not be shown
            }
            if (adState.Equals("available"))
            {
                // Ad is available to be shown
            }
            if (adState.Equals("fetch_failed"))
            {
                // Ad was not able to be retrieved
            }
            if (adState.Equals("audio_starting"))
            {
                // Ad playback will begin shortly
            }
            if (adState.Equals("audio_finished"))
            {
                // Ad playback has ended
            }
        };
        Heyzap.HZInterstitialAd.SetDisplayListener(listener);
    }

    void OnEnable()
    {
        t = updatetime;
        if (showOnEnable)
        {
            Show();
        }
        Heyzap.HZInterstitialAd.Fetch();
    }

    void PauseOn()
    {
        // isPause records that the game was already paused before the ad, so PauseOff puts
        // timeScale back to zero instead of resuming.
        if (Time.timeScale == 0) isPause = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    void PauseOff()
    {
        Time.timeScale = 1;
        if (isPause)
        {
            Time.timeScale = 0;
            isPause = false;
        }
        AudioListener.volume = 1;
    }

    public void Show()
    {
        Debug.Log("Show ADS");
        t = loadtime;
    }


    public void ShowNow()
    {
        Debug.Log("Show ADS");
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            t = updatetime;
            Heyzap.HZInterstitialAd.Show();
        }
    }

    void Update()
    {

        t -= Time.unscaledDeltaTime;

        if (t<0)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
            {
                t = updatetime;
                Heyzap.HZInterstitialAd.Show();
            }

            // If no ad became available by 1.2 times loadtime past zero, below -1.2 s with the
            // defaults, the wait restarts at updatetime instead of polling every frame.
            if (t < -loadtime * 1.2f)
            {
                t = updatetime;
            }
            
        }



    }

}
