/*
 * Rebuilds a scrolling list of missions that are not yet complete each time the dialog is enabled,
 * then pops the dialog in. Closing shrinks the dialog, fades the mask, and deactivates the object.
 * It then restores scale and mask colour so the next enable starts from the same state, and
 * finally runs an optional callback.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Dialog_Achievement : MonoBehaviour
{
	public GameObject m_Dialog;
	public GameObject m_Mask;
	public tk2dUIScrollableArea m_UIScroll;
	public Transform m_Content;
	public GameObject m_UIMission;

	private List<GameObject> m_Rows = new List<GameObject>();

	void OnEnable()
	{
		// OnEnable runs on every reopen, so rows from the previous opening are destroyed first to
		// avoid stacking duplicates.
		foreach (GameObject row in m_Rows)
		{
			Destroy(row);
		}
		m_Rows.Clear();

		float y = 0f;
		for (int i = 0; i < DataMissions.m_MissionsData.Count; i++)
		{
			// The prefs list is indexed with the same i as the mission data, so it must hold at
			// least as many entries.
			if (GameStatic.m_MissionPrefs[i].complete == 1)
			{
				continue;
			}
			GameObject uimission = Instantiate(m_UIMission, m_Content);
			// The name uses the data index, not the row count, so skipped missions leave gaps
			// (Mission1, Mission3).
			uimission.name = "Mission" + (i + 1);
			uimission.transform.localPosition = new Vector3(0f, y, 0f);
			y -= 0.9f;
			UIMissionTemplate template = uimission.GetComponent<UIMissionTemplate>();
			template.scrDialogAchievement = this;
			template.SetDetail(i);
			m_Rows.Add(uimission);
		}
		// Rows sit 0.9 apart. With three incomplete missions, y ends at -2.7, giving a content
		// length of 2.7.
		m_UIScroll.ContentLength = -y;
		m_UIScroll.Value = 0;

		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);
	}

	public void OnClickExit()
	{
		OnClickExit(null);
	}

	public void OnClickExit(Action onClosed)
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				gameObject.SetActive(false);
				m_Dialog.transform.localScale = Vector3.one;
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
				if (onClosed != null)
				{
					onClosed();
				}
			});
		});
	}
}
