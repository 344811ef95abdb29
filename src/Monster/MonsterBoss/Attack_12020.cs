/*
 * Maps an attack state name to a hit on an EnemyEntity's healthTarget. While the entity has a
 * target, atk1 and atk2 each deal a random amount between atkMin and atkMax, with the white blood
 * effect.
 */
using UnityEngine;

public class Attack_12020 : MonoBehaviour, IAttack {
    public EnemyEntity enemyEntity;

    #region IAttack implementation

    public void TakeDamage(string state)
    {
        // When target is null, the switch is skipped entirely.
        if (enemyEntity.target != null)
        {
            switch(state)
            {
                case "atk1":
                    enemyEntity.healthTarget.HitDamage(Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
                    break;
                case "atk2":
                    enemyEntity.healthTarget.HitDamage(Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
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

    #endregion
}
