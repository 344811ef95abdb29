// Stand-in for the Facebook Unity SDK: initialising and app activation do nothing here.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { }
        public static void ActivateApp() { }
    }
}
