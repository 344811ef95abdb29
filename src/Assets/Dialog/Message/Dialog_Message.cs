/*
 * Shows a message dialog: the caller sets the text through SetMessage, and OnEnable scales the
 * table in on unscaled time. OnClickCancel shrinks the table, fades the cached mask sprite and
 * destroys the object, so each message needs a new instance.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Message : MonoBehaviour
{
	public GameObject m_Mask;
	public GameObject m_Table;

	public tk2dTextMesh m_TxtMessage;

	private tk2dSlicedSprite tk2dMaskSprite;

	void Start()
	{
		tk2dMaskSprite = m_Mask.GetComponent<tk2dSlicedSprite>();
	}
	void OnEnable()
	{
		m_Table.transform.DOScale(Vector3.zero, 0.5f).From().SetUpdate(true).SetEase(Ease.OutBack, 1.5f);
	}
	public void SetMessage(string msg)
	{
		m_TxtMessage.text = msg;
		m_TxtMessage.Commit();
	}
	public void OnClickCancel()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Table.transform.DOScale(Vector3.zero, 0.5f).SetUpdate(true).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			tk2dMaskSprite.DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				Destroy(gameObject);
			});
		});
	}
}
