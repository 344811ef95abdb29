/*
 * Plays a launch sound, flies along a curved path through a raised midpoint to a point just above
 * the target, then destroys itself; while flying, trigger contact with that target, if tagged
 * monster, deals m_Atk damage.
 */
using UnityEngine;
using DG.Tweening;
public class bullet_90002 : MonoBehaviour {
	public AudioClip soundArrowAttack;
	public Transform end;
	public float m_Atk;
	Vector3 v3_Start;
	Vector3 v3_End;
	Vector3 v3_Height;
	private Vector3[] path = new Vector3[3];
	void Start () {
		AudioManager.instance.PlaySound2D (soundArrowAttack);
		v3_Start = transform.position;
		v3_End = end.TransformPoint (0, 0.15f, 0);
		v3_Height = (v3_Start + v3_End) / 2;
		float distance = Vector2.Distance (v3_Start, v3_End);
		// A farther target gives a flatter arc: distance 2 lifts the midpoint by 0.5.
		v3_Height += distance > 1 ? Vector3.up / distance : Vector3.up;
		path [0] = v3_Start;
		path [1] = v3_Height;
		path [2] = v3_End;
		transform.DOPath (path, 5f, PathType.CatmullRom, PathMode.Sidescroller2D).SetEase (Ease.Linear).SetSpeedBased ().SetLookAt (0.01f).OnComplete (() => {
			Destroy (gameObject);
		});
	}

	void OnTriggerEnter2D(Collider2D coll){

		if (coll.gameObject.tag == "Monster_Tag") {
			if (coll.gameObject.transform == end) {
				IHealth ihealth = coll.gameObject.GetComponent<IHealth> ();
				if (ihealth != null) {
					ihealth.HitDamage (m_Atk, EffectType.blood_red);
				}
			}
		}
	}
}
