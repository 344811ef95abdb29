/*
 * Button for the selected hero's skill number m_TypeOfSkill. Its icon sprite name is built from
 * the hero Id. A click raises OnPlayerAttackSkill with a callback that starts a cooldown whose
 * length comes from a hero-by-skill table. Player birth and death events enable or disable the
 * button, and OnTriggerClickUIIconSkill coordinates selection between icons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class UIIconSkill : MonoBehaviour {

	bool m_IsUIIconSkill;
	Tweener tweenCoolDown;
	public int m_TypeOfSkill;
	public Image m_Mask;
	public tk2dSprite m_Border;
	public tk2dSprite m_Icon;
	public tk2dTextMesh m_Text_Cooldown;
	public GameObject m_Icheck;
	/// <summary>
	/// Cooldown seconds indexed by hero first and skill type second. For example, hero 2 with skill
	/// 3 gives 35. Both indices must stay below 5.
	/// </summary>
	int[][] m_CoolDownTime = new int[][] {new int [] {0, 20, 30, 20, 60}, 
										new int [] {0, 20, 30, 40, 60}, 
										new int [] {0, 25, 25, 35, 60}, 
										new int [] {0, 20, 40, 35, 75},
										new int [] {0, 25, 40, 60, 80}};

	void Start ()
	{
		m_Icon.SetSprite (GameStatic.m_HeroPrefs[GameStatic.m_HeroSelected].Id + "_skill" + m_TypeOfSkill);
		m_Icheck.SetActive (true);
		m_Text_Cooldown.gameObject.SetActive (false);
	}

	private void OnEnable()
	{
		GameEventManager.StartListening("OnTriggerClickUIIconSkill", OnTriggerClickUIIconSkill);
		GameEventManager.StartListening("OnPlayerBornAndDied", OnPlayerBornAndDie);
	}

	private void OnDisable()
	{
		GameEventManager.StopListening("OnTriggerClickUIIconSkill", OnTriggerClickUIIconSkill);
		GameEventManager.StopListening("OnPlayerBornAndDied", OnPlayerBornAndDie);
	}

	public void OnPlayerBornAndDie (GameEventArgs arg0)
	{
		// "born" makes the button clickable again. "died" kills any running cooldown, disables the
		// collider and covers the icon; any other string does nothing.
		if (arg0.String.Equals ("born")) {
			m_Border.GetComponent<BoxCollider> ().enabled = true;
			m_Icheck.SetActive (true);
			m_Mask.gameObject.SetActive (false);
			m_Mask.fillAmount = 0;
		} else if(arg0.String.Equals ("died")) {
			if (tweenCoolDown != null && tweenCoolDown.IsPlaying()) {
				tweenCoolDown.Kill ();
			}
			m_Border.GetComponent<BoxCollider> ().enabled = false;
			m_Icheck.SetActive (false);
			m_Mask.gameObject.SetActive (true);
			m_Text_Cooldown.gameObject.SetActive (false);
			// Image.fillAmount is clamped to 0..1, so this gives a full mask.
			m_Mask.fillAmount = 360f;
		}
	}

	public void OnTriggerClickUIIconSkill (GameEventArgs arg0)
	{
		if(arg0 != null)
		{
			if(arg0.Boolean)
			{
				m_IsUIIconSkill = arg0.Boolean;
				if(arg0.GameObject != gameObject)	
					OnClickIcon();
			}
		}
	}

	public void OnClickIcon ()
	{
		// The flag becomes true only through OnTriggerClickUIIconSkill, so a plain click always
		// takes this branch.
		if (!m_IsUIIconSkill) {
			GameEventManager.TriggerEvent ("OnPlayerAttackSkill", new GameEventArgs () {
				Integer = m_TypeOfSkill,
				Callback = () => {
					CoolDown(m_Border.gameObject, m_CoolDownTime[GameStatic.m_HeroSelected][m_TypeOfSkill]);
					m_Border.SetSprite ("jinengkuang_new");
				},
			});
		} else {
			m_IsUIIconSkill = false;

			m_Border.SetSprite ("jinengkuang_new");

			GameEventManager.TriggerEvent ("OnPlayerAttackSkill", null);
		}
	}

	private void CoolDown (GameObject target, float time)
	{
		m_Mask.gameObject.SetActive (true);
		m_Icheck.SetActive (false);
		m_Text_Cooldown.gameObject.SetActive(true);
		target.GetComponent<BoxCollider> ().enabled = false;
		// Fill runs linearly from 1 to 0 over the cooldown, and the text shows the remaining
		// seconds rounded. For example, at 20 s with value 0.5 it shows 10.
		tweenCoolDown = DOTween.To ((value) => {
			m_Mask.fillAmount = value;
			m_Text_Cooldown.text = Mathf.RoundToInt(time * value).ToString();
			m_Text_Cooldown.Commit();
		}, 1, 0, time).SetEase(Ease.Linear)
			.OnComplete (() => {
				m_Icheck.SetActive(true);
				m_Text_Cooldown.gameObject.SetActive(false);
				m_Mask.gameObject.SetActive (false);
				target.GetComponent<BoxCollider> ().enabled = true;
			});
	}

	/// <summary>
	/// Each step lowers time by 1 and waits at least 0.01 s, so the fill drops by 1/CDTime per step
	/// rather than per second.
	/// </summary>
	IEnumerator CDCallback (GameObject target, float CDTime)
	{
		float time = CDTime;
		m_Mask.gameObject.SetActive (true);
		target.GetComponent<BoxCollider> ().enabled = false;
		while (time > 0)
		{
			m_Mask.fillAmount = time / CDTime;
			time--;
			yield return new WaitForSeconds (0.01f);
		}
		m_Mask.gameObject.SetActive (false);
		target.GetComponent<BoxCollider> ().enabled = true;
	}
}
