/*
 * Support-skill button. Clicking selects it and sends OnAttackSupport with its index and a
 * callback. Clicking again cancels by sending null. Enabled icons hear a shared broadcast so that
 * selecting one clears the others. When the listener runs the callback, the icon deselects and
 * starts a cooldown: a mask and a countdown are shown, and the border's BoxCollider is disabled
 * until the countdown ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIIconSupport : MonoBehaviour {

	bool m_IsUIIconSupport;
	public int m_Index;
	public Image m_Mask;
	public tk2dSprite m_Border;
	public tk2dTextMesh m_Text_Cooldown;

	void OnEnable ()
	{
		GameEventManager.StartListening ("OnTriggerClickUIIconSupport", OnTriggerClickUIIconSupport);
	}

	void OnDisable ()
	{
		GameEventManager.StopListening ("OnTriggerClickUIIconSupport", OnTriggerClickUIIconSupport);
	}

	void OnTriggerClickUIIconSupport (GameEventArgs arg0)
	{
		// The sender gets its own broadcast too, so comparing GameObject keeps its selection while
		// every other icon drops its own.
		if (arg0.GameObject != gameObject)
			m_IsUIIconSupport = false;
	}

	public void OnClickUIIconSupport ()
	{
		if (!m_IsUIIconSupport) {
			GameEventManager.TriggerEvent ("OnTriggerClickUIIconSupport", new GameEventArgs () { GameObject = gameObject });
			m_IsUIIconSupport = true;

			GameEventManager.TriggerEvent ("OnAttackSupport", new GameEventArgs () {
				Integer = m_Index,
				Callback = () => {
					m_IsUIIconSupport = false;
					// The cooldown length is time_cooldown of this skill at the level stored in
					// GameStatic.m_SkillPrefs for m_Index.
					CoolDown (m_Border.gameObject, DataSkill.SkillDictionary [m_Index] [GameStatic.m_SkillPrefs [m_Index].Level].time_cooldown);
				},
			});
		} else {
			m_IsUIIconSupport = false;

			// Cancelling passes null args, so OnAttackSupport listeners must accept null.
			GameEventManager.TriggerEvent ("OnAttackSupport", null);
		}
	}

	private void CoolDown (GameObject target, float time)
	{
		m_Mask.gameObject.SetActive (true);
		m_Text_Cooldown.gameObject.SetActive(true);
		target.GetComponent<BoxCollider> ().enabled = false;
		DOTween.To ((value) => {
			m_Mask.fillAmount = value;
			// Mask fill and seconds shown both fall linearly from full to zero; e.g. time 10 at
			// value 0.43 shows 4.
			m_Text_Cooldown.text = Mathf.RoundToInt(time * value).ToString();
			m_Text_Cooldown.Commit();
		}, 1, 0, time).SetEase(Ease.Linear)
			.OnComplete (() => {
				m_Text_Cooldown.gameObject.SetActive(false);
				m_Mask.gameObject.SetActive (false);
				target.GetComponent<BoxCollider> ().enabled = true;
			});
	}
}
