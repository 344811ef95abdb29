/*
 * Pause dialog whose tweens use unscaled time, so they still play when Time.timeScale is 0. It
 * mirrors the Music and Sound settings with X overlays and toggles them. It is left by resuming,
 * or through a door transition that restarts the game or goes back to the map.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Pause : MonoBehaviour
{
	public GameObject m_Dialog;
	public GameObject x_Music;
	public GameObject x_Sound;

	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetUpdate(true).SetEase(Ease.OutBack, 1.5f);

		// An X overlay is shown whenever the setting is anything but 1, so 1 means on, and 0 or
		// any other value shows as off.
		if(GameStatic.Music == 1)
        {
			x_Music.SetActive(false);
        }
		else
        {
			x_Music.SetActive(true);
        }

		if(GameStatic.Sound == 1)
        {
			x_Sound.SetActive(false);
        }
		else
        {
			x_Sound.SetActive(true);
        }
	}
	public void OnClickExit()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(true).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			gameObject.SetActive(false);
			m_Dialog.transform.localScale = Vector3.one;
			// Time only resumes once the shrink animation has finished, and Resume goes through
			// this same path.
			Time.timeScale = 1f;
		});
	}

	public void OnClickMusic()
    {
		if(GameStatic.Music == 1)
        {
			// Off
			GameStatic.Music = 0;
			x_Music.SetActive(true); 
        }
		else
        {
			// On
			GameStatic.Music = 1;
			x_Music.SetActive(false);
		}
    }

	public void OnClickSound()
	{
		if (GameStatic.Sound == 1)
		{
			// Off
			GameStatic.Sound = 0;
			x_Sound.SetActive(true);
		}
		else
		{
			// On
			GameStatic.Sound = 1;
			x_Sound.SetActive(false);
		}
	}

	public void OnClickBack()
    {
		GameObject prefab = Resources.Load<GameObject>("ui/UI_Door");
		GameObject door   = Instantiate(prefab);
		door.GetComponent<Door>().DoLoadIn("map");
	}
	public void OnClickRestart()
	{
		GameObject prefab = Resources.Load<GameObject>("ui/UI_Door");
		GameObject door = Instantiate(prefab);
		door.GetComponent<Door>().DoLoadIn("game");
	}
	public void OnClickResume()
    {
		OnClickExit();
    }
}
