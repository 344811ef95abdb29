/*
 * Moves straight to a point just above the target, plays its explode animation and is destroyed
 * half a second later; only a soldier-tagged target triggers the early explosion on contact and
 * takes m_Atk damage.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class bl_11014 : MonoBehaviour {
	public SkeletonAnimation m_Animation;
	public Transform end;
	public float m_Atk;
	Vector3 v3_End;
	void Start () {
		v3_End = end.TransformPoint (0, 0.15f, 0);
		transform.DOMove (v3_End, 5f).SetSpeedBased ().SetEase (Ease.Linear).OnComplete(() =>{
			m_Animation.state.SetAnimation (0, "explode", false);
			Destroy(gameObject,0.5f);
		});
	}
	void OnTriggerEnter2D(Collider2D coll){

		if (coll.gameObject.tag == "Soldier_Tag") {
			if (coll.gameObject.transform == end) {
				m_Animation.state.SetAnimation (0, "explode", false);
				Destroy(gameObject,0.5f);
				IHealth ihealth = coll.gameObject.GetComponent<IHealth> ();
				if (ihealth != null) {
					ihealth.HitDamage (m_Atk, EffectType.blood_red);
				}
			}
		}
	}
}
