// Stand-in for Tiled2Unity's TiledMap (a map exported from Tiled), with the game's own addition to it:
// GetAnchorTiledMap and its Anchor_TiledMap enum give the anchors of the map's bounds in world space.
// As Tiled2Unity places maps, the object's position is the map's upper-left corner and the map extends
// right (+x) and down (-y).
using UnityEngine;

namespace Tiled2Unity
{
    public class TiledMap : MonoBehaviour
    {
        public int NumTilesWide;
        public int NumTilesHigh;
        public int TileWidth;
        public int TileHeight;
        public float ExportScale = 1f;

        public enum Anchor_TiledMap
        {
            UpperLeft, UpperCenter, UpperRight,
            MiddleLeft, MiddleCenter, MiddleRight,
            LowerLeft, LowerCenter, LowerRight
        }

        public Vector3 GetAnchorTiledMap(Anchor_TiledMap anchor)
        {
            int column = (int)anchor % 3, row = (int)anchor / 3;
            float x = NumTilesWide * TileWidth * ExportScale * column / 2f;
            float y = -NumTilesHigh * TileHeight * ExportScale * row / 2f;
            return transform.TransformPoint(x, y, 0f);
        }
    }
}
