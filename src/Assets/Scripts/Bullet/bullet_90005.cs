/*
 * Plays Spine animation state1 in place, then, once it completes, switches to looping state2,
 * enables the collider and flies straight to a point just above the target, destroying itself on
 * arrival or when it touches the monster-tagged target, which takes m_Atk damage.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
public class bullet_90005 : MonoBehaviour {
	public Transform end;
	public float m_Atk;
	SkeletonAnimation m_Animation;
	BoxCollider2D m_Collider;
	private Vector3[] path = new Vector3[2];
	void Start () {
		// The path endpoints are fixed here in Start, so a target that moves afterward is not
		// followed.
		path [0] = transform.position;
		path [1] = end.TransformPoint (0, 0.15f, 0);
		m_Collider = GetComponent<BoxCollider2D> ();
		m_Animation = GetComponent<SkeletonAnimation> ();
		m_Animation.state.SetAnimation (0, "state1", false);
		m_Animation.state.Complete += OnAnimationComplete;
	}
	void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		if (state.ToString () == "state1") {
			m_Animation.state.SetAnimation (0, "state2", true);
			m_Collider.enabled = true;
			transform.DOPath (path, 5f, PathType.Linear, PathMode.Sidescroller2D).SetEase (Ease.Linear).SetSpeedBased ().SetLookAt (0.01f).OnComplete (() => {
				Destroy (gameObject);
			});
		}

	}
	void OnTriggerEnter2D(Collider2D coll){

		if (coll.gameObject.tag == "Monster_Tag") {
			if (coll.gameObject.transform == end) {
				IHealth ihealth = coll.gameObject.GetComponent<IHealth> ();
				if (ihealth != null) {
					ihealth.HitDamage (m_Atk, EffectType.blood_red);
				}
				Destroy (gameObject);
			}
		}
	}
}
