// Stand-in for the Heyzap ads SDK: an ad is available once fetched, and showing a rewarded video
// reports a finished video to the display listener. No ad network is reached.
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

        static bool fetched;
        static AdDisplayListener listener;

        public static void Fetch() { fetched = true; }
        public static bool IsAvailable() { return fetched; }
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }

        public static void Show()
        {
            if (!fetched) return;
            fetched = false;
            listener?.Invoke("incentivized_result_complete", "");
        }
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() { }
        public static void Show() { }
    }
}
