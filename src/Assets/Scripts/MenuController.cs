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
		GameObject gameObject = Resources.Load<GameObject>("ui/UI_Door");
		GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject);
		gameObject2.GetComponent<Door>().DoLoadIn("map");
	}
}
