/*
 * Turns the summoned monster's attack states into effects on its current target, and does nothing
 * while summonEntity has no target. atk1 hits directly, atk2 spawns an Arrow carrying the damage
 * and aimed at the target, skill1 spawns an effect on the target and then hits, and other states
 * do nothing.
 */
using UnityEngine;

public class Attack_62002 : MonoBehaviour, IAttack {

	public SummonEntity summonEntity;

	public void TakeDamage(string state) {

		if (summonEntity.target != null) {

			switch(state) {
				case "atk1":
					// Random.Range with int arguments excludes the maximum, so atkMin 5 and atkMax
					// 10 gives 5 to 9.
					int atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					summonEntity.healthTarget.HitDamage(atk, EffectType.blood_red);
					break;
				case "atk2":
					GameObject bullet = GameSpawner.Instance.Create(summonEntity.bullet, transform.TransformPoint(0f, 0.15f, 0f));
					bullet.GetComponent<Arrow>().m_Atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					bullet.GetComponent<Arrow>().end = summonEntity.target.transform;
					break;
				case "atk3":
					break;

				case "skill1":
					GameSpawner.Instance.Create(summonEntity.effect, Vector3.zero, summonEntity.target.transform, 1);
					atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					summonEntity.healthTarget.HitDamage(atk, EffectType.blood_red);
					break;
				case "skill2":
					break;
				case "skill3":
					break;
			}
		}
	}
}
