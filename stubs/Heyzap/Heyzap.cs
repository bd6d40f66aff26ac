// Stand-in for the Heyzap ad network's plug-in: no network and no real ads. A fetched ad is
// available; Show uses it up and tells the listener "show" and then "hide"; with no ad it tells
// "failed". See README.md.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void start(string publisherId, int options) { Debug.Log("Ad network stand-in started"); }

        public static void ShowMediationTestSuite() { Debug.Log("Ad network stand-in: no mediation test suite"); }
    }

    public class HZShowOptions
    {
        public string Tag = "default";
    }

    // One kind of ad: interstitial or incentivized, each with its own ad and listener.
    public class HZAd<TKind>
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool available;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Fetch(string tag = "default") { available = true; }

        public static bool IsAvailable() { return available; }

        public static void Show() { ShowWithOptions(new HZShowOptions()); }

        public static void ShowWithOptions(HZShowOptions options)
        {
            if (!available)
            {
                listener?.Invoke("failed", options.Tag);
                return;
            }
            available = false;
            Debug.Log(typeof(TKind).Name + " shown: " + options.Tag);
            listener?.Invoke("show", options.Tag);
            listener?.Invoke("hide", options.Tag);
        }
    }

    public class HZInterstitialAd : HZAd<HZInterstitialAd>
    {
    }

    public class HZIncentivizedAd : HZAd<HZIncentivizedAd>
    {
    }
}
