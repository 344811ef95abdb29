// Stand-in for the Heyzap ads SDK: an ad is available once fetched; showing an incentivized (video) ad
// reports a finished video to the display listener; showing an interstitial only prints that it showed.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;
        static bool fetched;

        public static void Fetch() { fetched = true; }
        public static bool IsAvailable() { return fetched; }
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }

        public static void Show()
        {
            if (!fetched) return;
            fetched = false;
            Debug.Log("[ad] video shown");
            listener?.Invoke("incentivized_result_complete", "default");
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;
        public static void Fetch() { fetched = true; }

        public static void Show()
        {
            if (!fetched) return;
            fetched = false;
            Debug.Log("[ad] interstitial shown");
        }
    }
}
