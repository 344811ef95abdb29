/*
 * While summonEntity has a target, atk1 and atk2 each hit it for a random amount from atkMin up to
 * but not including atkMax. Every other state, including all skills, does nothing.
 */
using UnityEngine;

public class Attack_62005_1 : MonoBehaviour, IAttack {

	public SummonEntity summonEntity;

	public void TakeDamage(string state) {

		if (summonEntity.target != null) {

			switch(state) {
				case "atk1":
					int atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					summonEntity.healthTarget.HitDamage(atk, EffectType.blood_red);
					break;
				case "atk2":
					atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
					summonEntity.healthTarget.HitDamage(atk, EffectType.blood_red);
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
