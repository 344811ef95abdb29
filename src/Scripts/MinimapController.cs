/*
 * Draws minimap icons. RegisterMapObject instantiates an icon for a tracked object and adds the
 * pair to a static list. Each Update, once mapCamera is set, places every icon inside the
 * rectangle given by the four corner transforms. RemoveMapObject drops an owner's entries and
 * destroys their icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class MinimapController : MonoBehaviour
{
	[SerializeField]
	private Transform topLeftCorner;
	[SerializeField]
	private Transform topRightCorner;
	[SerializeField]
	private Transform bottomLeftCorner;
	[SerializeField]
	private Transform bottomRightCorner;
	public static Camera mapCamera;
	public static List<MapObject> mapObjects = new List<MapObject>();
	private float width;
	private float height;
	public static void RegisterMapObject(GameObject owner, GameObject iconPrefab)
	{
		GameObject icon = UnityEngine.Object.Instantiate(iconPrefab);
		mapObjects.Add(new MapObject
		{
			owner = owner,
			icon = icon
		});
	}
	public static void RemoveMapObject(GameObject owner)
	{
		// Rebuilds the list without the owner's entries, so every icon registered for that owner
		// is destroyed, not just the first.
		List<MapObject> list = new List<MapObject>();
		for (int i = 0; i < mapObjects.Count; i++)
		{
			if (mapObjects[i].owner == owner)
			{
				UnityEngine.Object.Destroy(mapObjects[i].icon);
			}
			else
			{
				list.Add(mapObjects[i]);
			}
		}
		mapObjects.RemoveRange(0, mapObjects.Count);
		mapObjects.AddRange(list);
	}
	private void DrawMapIcon()
	{
		foreach (MapObject mapObject in mapObjects)
		{
			Vector3 position = mapCamera.WorldToViewportPoint(mapObject.owner.transform.position);
			mapObject.icon.transform.parent = base.transform;
			// Viewport coordinates from 0 to 1 are scaled to the frame and clamped into it.
			// Viewport (0.5, 0.25) with width 4, height 2 and bottom-left (1, -1) lands at (3,
			// -0.5).
			position.x = Mathf.Clamp(position.x * width + bottomLeftCorner.position.x, bottomLeftCorner.position.x, bottomRightCorner.position.x);
			position.y = Mathf.Clamp(position.y * height + bottomLeftCorner.position.y, bottomLeftCorner.position.y, topRightCorner.position.y);
			position.z = 0f;
			mapObject.icon.transform.position = position;
		}
	}
	private void Start()
	{
		width = Mathf.Abs(topLeftCorner.position.x - topRightCorner.position.x);
		height = Mathf.Abs(topLeftCorner.position.y - bottomRightCorner.position.y);
	}
	private void Update()
	{
		if (mapCamera != null)
		{
			DrawMapIcon();
		}
	}
}
public class MapObject
{
	public GameObject icon
	{
		get;
		set;
	}
	public GameObject owner
	{
		get;
		set;
	}
}
