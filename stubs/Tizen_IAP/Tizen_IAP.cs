// Stand-in for the Tizen store's in-app purchase plug-in: no store is reached, so a purchase is
// never paid and credits nothing; Buy prints what was asked.
using UnityEngine;

public static class Tizen_IAP
{
    public static void Buy(string productId)
    {
        Host.Log("[purchase] " + productId + ": not paid");
    }
}

namespace IAP
{
    /// <summary>Summon imports this namespace; Tizen_IAP itself is in the global one.</summary>
    public static class Namespace { }
}
