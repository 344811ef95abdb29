// Stand-in for UniRate (onevcat's app-rating prompt): this machine has no network, so nothing is prompted.
using UnityEngine;

public class UniRate : MonoBehaviour
{
    static UniRate instance;

    public static UniRate Instance
    {
        get
        {
            if (instance == null) instance = new GameObject("UniRate").AddComponent<UniRate>();
            return instance;
        }
    }

    public void RateIfNetworkAvailable() { Debug.Log("[rate] no network: the rate page is not opened"); }
    public void PromptIfNetworkAvailable() { Debug.Log("[rate] no network: no rate prompt"); }
}
