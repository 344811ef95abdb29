// Stand-in for Unity's UI (UnityEngine.UI), event-system, assertion and in-app purchasing namespaces: the game fills an Image; nothing is drawn.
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

namespace UnityEngine.EventSystems
{
    /// <summary>The summons' attack scripts import this namespace; nothing in it is called.</summary>
    public static class Namespace { }
}

namespace UnityEngine.Assertions.Comparers
{
    /// <summary>MonsterBoss imports this namespace; nothing in it is called.</summary>
    public static class Namespace { }
}
