/*
 * Turns an animation-state name into this unit's hit. atk1 and atk2 deal one random roll between
 * summonEntity.atkMin and atkMax to summonEntity.healthTarget, with a white blood effect. skill1
 * also spawns summonEntity.effect at the target's position before dealing the same roll, and the
 * other names do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Attack_61001 : MonoBehaviour, IAttack {

    public SummonEntity summonEntity;

    public void TakeDamage(string state) {
        // With no target set, every state is ignored; damage goes through healthTarget, which is
        // read separately from target.
        if (summonEntity.target != null) {
            switch (state) {
                case "atk1":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_white);
                    break;
                case "atk2":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_white);
                    break;
                case "atk3":                
                    break;
                case "skill1":
                    // The effect is created at the target's world position, before the damage
                    // call.
                    GameSpawner.Instance.Create(summonEntity.effect, summonEntity.target.transform.position, 0.5f);                 
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_white);
                    break;
                case "skill2":          
                    break;
                case "skill3":
                    break;
            }
        }
    }
}
