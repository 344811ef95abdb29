/*
 * Quit confirmation dialog that pops in when enabled. Closing shrinks it, fades the mask, then
 * hides the object and restores its scale and the mask's 0.6 alpha for the next showing. Yes saves
 * the game before quitting.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Quit : MonoBehaviour
{
	public GameObject m_Dialog;
	public GameObject m_Mask;

	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);
	}
	public void OnClickExit()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				gameObject.SetActive(false);
				m_Dialog.transform.localScale = Vector3.one;
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
			});
		});
	}

	public void OnClickYes()
	{
		LifeCycleGame.Instance.SaveGame();
		Application.Quit();
	}
}
