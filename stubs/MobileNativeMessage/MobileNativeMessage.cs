// Stand-in for Stan's Assets Mobile Native Popups: a native message box prints its title and text.
using UnityEngine;

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message)
    {
        Host.Log("[message] " + title + ": " + message);
    }
}

namespace mobile
{
    /// <summary>AdsVideoController imports this namespace; nothing in it is called.</summary>
    public static class Namespace { }
}
