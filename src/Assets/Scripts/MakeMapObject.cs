/*
 * Shows this object on the minimap from Start until it is destroyed, using a copy of redIcon.
 */
using UnityEngine;
public class MakeMapObject : MonoBehaviour
{
	public GameObject redIcon;
	private void Start()
	{
		MinimapController.RegisterMapObject(base.gameObject, redIcon);
	}
	private void OnDestroy()
	{
		MinimapController.RemoveMapObject(base.gameObject);
	}
}
