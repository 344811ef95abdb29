/*
 * Resolves attack states while summonEntity has a target. atk1 and atk2 both hit for a random
 * amount. skill1 spawns a clone and marks this monster as a clone summoner until the clone reports
 * its death.
 */
using UnityEngine;

public class Attack_62005 : MonoBehaviour, IAttack {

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
					summonEntity.isCloneSummoner = true;
					// The clone is requested by this object's name plus "_1", at a random point
					// within one unit of this monster.
					GameObject clone = summonEntity.gameController.SpawnClone(this.gameObject.name + "_1", (Vector2)transform.position + Random.insideUnitCircle);
					clone.GetComponent<SummonEntity>().OnCloneKilled += OnCloneDeath;
					break;
				case "skill2":

					break;
				case "skill3":

					break;
			}
		}
	}

	/// <summary>
	/// Runs when the clone raises OnCloneKilled, clearing the flag that skill1 set.
	/// </summary>
	void OnCloneDeath(object sender, System.EventArgs e) {
		summonEntity.isCloneSummoner = false;
	}
}
