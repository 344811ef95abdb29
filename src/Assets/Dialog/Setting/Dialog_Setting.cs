/*
 * Settings dialog that mirrors and toggles the Music and Sound values in GameStatic, showing an X
 * overlay for whichever one is off. Unlike the pause dialog, its tweens run on scaled time, so
 * they do not progress while Time.timeScale is 0.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Setting : MonoBehaviour
{
	public GameObject m_Dialog;
	public GameObject m_Mask;

	public GameObject m_XMusic;
	public GameObject m_XSound;

	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);

		if(GameStatic.Music == 1)
        {
			m_XMusic.SetActive(false);
        }
		else
        {
			m_XMusic.SetActive(true);
        }

		if(GameStatic.Sound == 1)
        {
			m_XSound.SetActive(false);
        }
		else
        {
			m_XSound.SetActive(true);
        }
	}

	public void OnClickExit()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				// The dialog is hidden rather than destroyed so it can be reused, and scale and
				// the mask's 0.6 alpha are put back so the next OnEnable animates from the same
				// state.
				gameObject.SetActive(false);
				m_Dialog.transform.localScale = Vector3.one;
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
			});
		});
	}

	public void OnClickMusic()
    {
		// Each click flips the value between 1 and 0; any stored value other than 1 becomes 1.
		if(GameStatic.Music == 1)
        {
			// Off
			GameStatic.Music = 0;
			m_XMusic.SetActive(true); 
        }
		else
        {
			// On
			GameStatic.Music = 1;
			m_XMusic.SetActive(false);
		}
    }

	public void OnClickSound()
	{
		if (GameStatic.Sound == 1)
		{
			// Off
			GameStatic.Sound = 0;
			m_XSound.SetActive(true);
		}
		else
		{
			// On
			GameStatic.Sound = 1;
			m_XSound.SetActive(false);
		}
	}
}
