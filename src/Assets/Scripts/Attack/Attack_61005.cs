/*
 * Resolves hit events for this unit. atk1, atk2 and atk3 each deal one red-blood damage roll to
 * summonEntity.healthTarget. skill1 passes the target's transform to Create for
 * summonEntity.effect, then deals the same roll, while skill2 and skill3 do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Attack_61005 : MonoBehaviour, IAttack {

    public SummonEntity summonEntity;

    public void TakeDamage(string state) {
        // A missing target stops every branch, including skill1, which reads target.transform.
        if (summonEntity.target != null) {
            switch (state) {
                case "atk1":                    
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk2":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk3":                
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "skill1":                    
                    GameSpawner.Instance.Create(summonEntity.effect, Vector3.zero, summonEntity.target.transform, 0.3f);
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
