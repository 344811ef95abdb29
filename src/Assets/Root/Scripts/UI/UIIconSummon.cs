/*
 * A summon button that spends gold on click, asks the game controller to spawn the summon for its
 * index, then disables its collider while a clipped sprite runs a cooldown. A mask is shown when
 * gold is below the cost, checked at start and on each gold-changed event. A static bitmask shared
 * by all icons tracks which of icons 0–4 have been used since the last full set.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class UIIconSummon : MonoBehaviour {

    public GameController scrGameController;   
	public int index;
	public GameObject m_Mask;
	public tk2dClippedSprite m_Clip;
	public tk2dTextMesh m_Text_Cost;
	private SummonPrefs m_SummonPref;

	/// <summary>
	/// Counted in coroutine steps, not seconds: 300 steps of at least 0.01 s each, so at least 3 s.
	/// </summary>
	private float m_CDTime = 300;
	private static int calledIcons = 0;
	// Use this for initialization
	void Start()
	{
		scrGameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		transform.DOLocalMoveY (-1, 0.25f).From ().SetEase (Ease.Linear);
		m_SummonPref = GameStatic.m_SummonPrefs[index];
		m_Text_Cost.text = m_SummonPref.cost.ToString();
		m_Text_Cost.Commit ();
		if (UIController.Instance.Gold >= m_SummonPref.cost)
			m_Mask.SetActive (false);
		else
			m_Mask.SetActive (true);


	}

	void OnEnable(){
		GameEventManager.StartListening( "OnGoldChanged", OnGoldChanged);

	}

	void OnDisable(){
		GameEventManager.StopListening( "OnGoldChanged", OnGoldChanged);
	}

	void OnGoldChanged(GameEventArgs arg0){
		if (UIController.Instance.Gold >= m_SummonPref.cost)
			m_Mask.SetActive (false);
		else
			m_Mask.SetActive (true);
	}

	public void OnClickIcon(tk2dUIItem uiitem){
		if (UIController.Instance.Gold >= m_SummonPref.cost) {
			UIController.Instance.Gold -= m_SummonPref.cost;
			StartCoroutine (CDCallback (uiitem.gameObject));
			scrGameController.SpawnSummon (m_SummonPref.id);

			GameStatic.m_CountSpawnSummoner += 1;

			switch (index) {
			case 0:
				calledIcons |= 1;
				break;
			case 1:
				calledIcons |= 2;
				break;
			case 2:
				calledIcons |= 4;
				break;
			case 3:
				calledIcons |= 8;
				break;
			case 4:
				calledIcons |= 16;
				break;
			}
			// 31 is 1+2+4+8+16, so all five icons have been clicked; the mask then resets.
			if (calledIcons == 31) {
				GameStatic.m_CountSpawnAllTeam += 1;
				calledIcons = 0;
			}
		}

	}

	IEnumerator CDCallback(GameObject target){
		float time = m_CDTime;
		m_Clip.gameObject.SetActive (true);
		target.GetComponent<BoxCollider> ().enabled = false;
		while (time>0){
			// The clip's lower edge rises from 0 toward 1 as time falls; for example, 150 steps
			// left gives 0.5.
			m_Clip.ClipRect = new Rect (0, 1 - time / m_CDTime, 1, 1);
			time--;
			yield return new WaitForSeconds (0.01f);
		}

		m_Clip.gameObject.SetActive (false);
		target.GetComponent<BoxCollider> ().enabled = true;

	}
}
