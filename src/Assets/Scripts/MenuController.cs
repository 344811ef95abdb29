/*
 * In Start, picks tk2d's "2x" platform for screens wider than 800 pixels and "1x" otherwise, and
 * sets the country code to "VN" for a Vietnamese system language, else "EN". OnClickPlay spawns
 * the door prefab with "map".
 */
using UnityEngine;
public class MenuController : MonoBehaviour
{
	private void Awake()
	{
	}
	private void Start()
	{
		if (Screen.width > 800)
		{
			tk2dSystem.CurrentPlatform = "2x";
		}
		else
		{
			tk2dSystem.CurrentPlatform = "1x";
		}
		GameStatic.m_CountryCode = "EN";
		if (Application.systemLanguage == SystemLanguage.Vietnamese)
		{
			GameStatic.m_CountryCode = "VN";
		}
	}
	public void OnClickPlay()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/UI_Door");
		GameObject door = UnityEngine.Object.Instantiate(prefab);
		door.GetComponent<Door>().DoLoadIn("map");
	}
}
