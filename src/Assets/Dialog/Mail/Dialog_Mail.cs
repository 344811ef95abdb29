/*
 * Builds a scrollable mail list: Start stacks 20 copies of the m_UIMail prefab under m_Content and
 * fixes the scroll length. OnEnable pops the dialog in, and OnClickClose shrinks it, fades the
 * mask and destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Dialog_Mail : MonoBehaviour
{
	public const string editorDatabasePath = "gamehistory.s3db";
	public const string databasePath = "gamehistory.s3db";

	public tk2dUIScrollableArea m_UIScroll;
	public GameObject m_Dialog;
	public GameObject m_Mask;
	public Transform m_Content;
	public GameObject m_UIMail;

	private List<GemsHistory> m_GemsHistoryData;

	private float m_Y = 0.07f;

	void Start()
	{
		for (int i = 0; i < 20; i++)
		{
			GameObject uimail = Instantiate(m_UIMail, m_Content);
			uimail.transform.localPosition = new Vector3(0f, m_Y, 0f);
			// Each row sits 0.4 units below the one before it, so the rows land at y = 0.07,
			// -0.33, and so on down to -7.53 for the 20th.
			m_Y -= 0.4f;
		}

		m_UIScroll.ContentLength = 8f;
	}
	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetUpdate(true).SetEase(Ease.OutBack, 1.5f);
	}
	void OnDestroy()
	{
	}
	public void OnClickClose()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(true).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				Destroy(gameObject);
			});
		});
	}
}
