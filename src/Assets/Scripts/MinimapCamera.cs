/*
 * On Start, centres this camera on the map's middle anchor and hands its Camera to the
 * MinimapController and CameraDragMove statics.
 */
using UnityEngine;
public class MinimapCamera : MonoBehaviour
{
	public MapController _mapCtrl;
	private void Start()
	{
		base.transform.position = _mapCtrl.Anchor_MiddleCenter;
		MinimapController.mapCamera = base.gameObject.GetComponent<Camera>();
		CameraDragMove.minimapCamera = base.gameObject.GetComponent<Camera>();
	}
}
