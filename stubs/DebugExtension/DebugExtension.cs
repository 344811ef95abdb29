// Stand-in for Debug Extension (Arkham Interactive): gizmo drawing helpers; nothing is drawn here.
using UnityEngine;

public static class DebugExtension
{
    public static void DrawCircle(Vector3 position, Vector3 up, Color color, float radius) { }
}
