/*
 * Handles attack states while summonEntity has a target: atk1 hits directly for a random amount,
 * atk2 launches a Circle projectile toward the target with that damage, and other states do
 * nothing.
 */
using UnityEngine;

public class Attack_62004 : MonoBehaviour, IAttack {

	public SummonEntity summonEntity;

	public void TakeDamage(string state) {

		if (summonEntity.target != null) {

			switch(state) {
				case "atk1":
					int atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					summonEntity.healthTarget.HitDamage(atk, EffectType.blood_red);
					break;

				case "atk2":
					// The spawn offset is in the monster's local space, so it follows the
					// monster's rotation and scale.
					GameObject bullet = GameSpawner.Instance.Create(summonEntity.bullet, transform.TransformPoint(0.15f, 0.3f, 0f));
					bullet.GetComponent<Circle>().m_Atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					bullet.GetComponent<Circle>().end = summonEntity.target.transform;
					break;

				case "atk3":
					break;

				case "skill1":

					break;
				case "skill2":

					break;
				case "skill3":

					break;
			}
		}
	}
}
