/*
 * Award popup that scales in when enabled, shows an icon and amount, and destroys itself once its
 * closing tween finishes.
 */
using DG.Tweening;
using UnityEngine;

public class Dialog_Award : MonoBehaviour
{
	public GameObject m_Dialog;

	public tk2dSprite m_Icon;
	public tk2dTextMesh m_TxtAmount;

	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);
	}

	public void SetAward(string iconSprite, int amount)
	{
		m_Icon.SetSprite(iconSprite);
		// Amounts of zero or less show no text; 5 shows "x5".
		m_TxtAmount.text = amount > 0 ? "x" + amount : "";
		m_TxtAmount.Commit();
	}

	public void OnClickExit()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			Destroy(gameObject);
		});
	}
}
