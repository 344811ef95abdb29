// Stand-in for Stan's Assets Mobile Native Pop Ups: a native message box prints its title and text.
// The game imports the `mobile` namespace beside it.
using UnityEngine;

namespace mobile { class Namespace { } }

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message) { Debug.Log("[message] " + title + ": " + message); }
}
