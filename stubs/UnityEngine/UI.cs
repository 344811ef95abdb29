// Stand-in for Unity's UI (UnityEngine.UI) and in-app purchasing namespaces: the game fills an Image; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }
}

namespace UnityEngine.Purchasing
{
    /// <summary>AdsVideoController imports this namespace; nothing in it is called.</summary>
    public static class Namespace { }
}
