/*
 * Works out six world positions from the tilemap: the corners and the left and right midpoints.
 * Start puts the objects container at the top-left corner, resets PolyNav2D's local position, and
 * destroys every chunk of the layer named "obstacle_layer". The anchors are drawn as gizmos.
 */
using UnityEngine;

public class TileMapController : MonoBehaviour
{
    public GameObject objects;
    public GameObject PolyNav2D;
    public tk2dTileMap m_TileMap;
    public Vector3 Anchor_TopLeft;
    public Vector3 Anchor_BottomLeft;
    public Vector3 Anchor_MiddleLeft;
    public Vector3 Anchor_MiddleRight;
    public Vector3 Anchor_TopRight;
    public Vector3 Anchor_BottomRight;
    GameObject m_Camera;
    void Awake()
    {
        Anchor_BottomLeft = m_TileMap.GetTilePosition(0, 0);
        // Width and height are used here, one past the last tile index.
        Anchor_TopLeft = m_TileMap.GetTilePosition(0, m_TileMap.height);
        Anchor_MiddleLeft = (Anchor_BottomLeft + Anchor_TopLeft) / 2;
        Anchor_TopRight = m_TileMap.GetTilePosition(m_TileMap.width, m_TileMap.height);
        Anchor_BottomRight = m_TileMap.GetTilePosition(m_TileMap.width, 0);
        Anchor_MiddleRight = (Anchor_TopRight + Anchor_BottomRight) / 2;
    }
    void Start()
    {
        objects.transform.position = Anchor_TopLeft;
        PolyNav2D.transform.localPosition = Vector3.zero;

        // 刪除障礙物
        for (int layerIdx = 0; layerIdx < m_TileMap.Layers.Length; layerIdx++)
        {
            if (m_TileMap.Layers[layerIdx].gameObject.name == "obstacle_layer")
            {
                for (int x = 0; x < m_TileMap.Layers[layerIdx].numColumns; x++)
                {
                    for (int y = 0; y < m_TileMap.Layers[layerIdx].numRows; y++)
                    {
                        // Goes over every column and row of chunks in that layer and destroys each
                        // chunk's GameObject.
                        DestroyObject(m_TileMap.Layers[layerIdx].GetChunk(x, y).gameObject);
                    }
                }
            }
        }
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawCube(Anchor_MiddleLeft, Vector3.one * 0.2f);
        Gizmos.DrawCube(Anchor_MiddleRight, Vector3.one * 0.2f);
        Gizmos.DrawCube(Anchor_TopLeft, Vector3.one * 0.2f);
        Gizmos.DrawCube(Anchor_TopRight, Vector3.one * 0.2f);
        Gizmos.DrawCube(Anchor_BottomRight, Vector3.one * 0.2f);
        Gizmos.DrawCube(Anchor_BottomLeft, Vector3.one * 0.2f);
    }
}
