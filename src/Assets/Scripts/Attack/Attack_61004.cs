/*
 * Handles this unit's hit events by animation name. atk1 and atk2 deal one red-blood damage roll
 * to summonEntity.healthTarget, and skill1 jumps onto the target, creates an effect, then deals
 * one more roll.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Attack_61004 : MonoBehaviour, IAttack {

    public SummonEntity summonEntity;

    public void TakeDamage(string state) {
        if (summonEntity.target != null) {
            switch (state) {
                case "atk1":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk2":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk3":                
                    break;
                case "skill1":
                    // Moving first means the Create call that follows, handed this transform and
                    // offset (0.15, 0.2, 0), runs with this object already at the target.
                    transform.position = summonEntity.target.transform.position;
                    GameSpawner.Instance.Create(summonEntity.effect, new Vector3(0.15f, 0.2f, 0), transform, 0.2f);
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "skill2":                    
                    break;
                case "skill3":
                    break;
            }
        }
    }
}
