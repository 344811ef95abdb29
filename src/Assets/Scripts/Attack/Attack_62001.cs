/*
 * Deals damage on two animation states. While summonEntity.target is set, atk1 and skill1 each
 * apply one random roll between summonEntity.atkMin and atkMax to summonEntity.healthTarget with a
 * red blood effect; skill1 spawns nothing, and other names are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Attack_62001 : MonoBehaviour, IAttack {

    public SummonEntity summonEntity;

    public void TakeDamage(string state) {
        if (summonEntity.target != null) {
            switch (state) {
                case "atk1":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk2":                
                    break;
                case "atk3":                
                    break;
                case "skill1":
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
