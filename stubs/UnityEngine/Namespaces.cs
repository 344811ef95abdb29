// Stand-in for Unity namespaces the game imports without using a member from them here (Unity engine):
// UnityEngine.UI and UnityEngine.Purchasing.
namespace UnityEngine.UI { class Namespace { } }
namespace UnityEngine.Purchasing { class Namespace { } }
