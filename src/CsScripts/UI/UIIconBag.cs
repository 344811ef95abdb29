/*
 * Opens and closes a bag menu. Opening hides the head icon and slides each item from local Y 0 to
 * its resting position; closing slides each item back to Y 0, then hides it and restores its
 * position. m_IsUIBag chooses the direction, and an event carrying Boolean true forces a close.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UIIconBag : MonoBehaviour {

	bool m_IsUIBag;
	public GameObject[] ListItems;
	public GameObject m_IconHead;
	public GameObject m_Line;

	private void OnEnable()
	{
		GameEventManager.StartListening("OnClickUiIconBag", OnClickUiIconBag);
	}

	private void OnDisable()
	{
		GameEventManager.StopListening("OnClickUiIconBag", OnClickUiIconBag);
	}

	public void OnClickUiIconBag (GameEventArgs arg0)
	{
		if(arg0 != null)
		{
			if(arg0.Boolean)
				m_IsUIBag = arg0.Boolean;
		}

		OnClickBag();
	}

	public void OnClickBag ()
	{
		if (!m_IsUIBag)
		{
			m_IsUIBag = true;

			Open ();
		}
		else
		{
			m_IsUIBag = false;

			Close ();
		}
	}

	void Open ()
	{
		m_IconHead.SetActive (false);
		for (int i = 0; i < ListItems.Length; i++)
		{
			ListItems [i].SetActive (true);
			// From() makes the tween start at Y 0 and end at the item's current Y.
			ListItems [i].transform.DOLocalMoveY (0f, 0.2f).From ();
		}
	}

	void Close ()
	{
		m_IconHead.SetActive (true);
		for (int i = 0; i < ListItems.Length; i++)
		{
			StartCoroutine (IEClose (i, ListItems [i].transform.localPosition));
		}
	}

	IEnumerator IEClose (int i, Vector3 startPosition)
	{
		// The position captured before the tween is restored on completion, so the next Open's
		// From() has the right target.
		ListItems [i].transform.DOLocalMoveY (0f, 0.2f).OnComplete (() => {
			ListItems [i].SetActive (false);
			ListItems [i].transform.localPosition = startPosition;
		});
		yield return null;
	}
}
