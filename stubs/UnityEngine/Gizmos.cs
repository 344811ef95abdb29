// Stand-in for UnityEngine.Gizmos (Unity engine): editor drawing helpers; nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
