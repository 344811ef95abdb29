/*
 * Reads seven reference points of the Tiled map on this object into public fields during Awake.
 * Scripts that read them in Start, such as the minimap camera centring on Anchor_MiddleCenter,
 * therefore get filled values.
 */
using Tiled2Unity;
using UnityEngine;
public class MapController : MonoBehaviour
{
	public GameObject PolyNav2D;
	public GameObject objects;
	public Vector3 Anchor_TopLeft;
	public Vector3 Anchor_BottomLeft;
	public Vector3 Anchor_MiddleLeft;
	public Vector3 Anchor_MiddleRight;
	public Vector3 Anchor_TopRight;
	public Vector3 Anchor_BottomRight;
	public Vector3 Anchor_MiddleCenter;
	private TiledMap scrTiledMap;
	private void Awake()
	{
		// Needs a TiledMap on the same GameObject; without one, the first anchor call throws.
		scrTiledMap = GetComponent<TiledMap>();
		Anchor_TopLeft = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.UpperLeft);
		Anchor_BottomLeft = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.LowerLeft);
		Anchor_MiddleLeft = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.MiddleLeft);
		Anchor_MiddleRight = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.MiddleRight);
		Anchor_TopRight = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.UpperRight);
		Anchor_BottomRight = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.LowerRight);
		Anchor_MiddleCenter = scrTiledMap.GetAnchorTiledMap(TiledMap.Anchor_TiledMap.MiddleCenter);
	}
}
