// Stand-in for the Facebook SDK (Facebook.Unity): there is no network here, so Init and ActivateApp do nothing.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get { return false; } }
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { }
        public static void ActivateApp() { }
    }
}
