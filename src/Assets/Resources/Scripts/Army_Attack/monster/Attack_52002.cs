/*
 * Turns a state name into a hit for the linked SoldierEntity: only atk1 does anything, dealing a
 * random amount between atkMin and atkMax to healthTarget with a white blood effect.
 */
using UnityEngine;
public class Attack_52002 : MonoBehaviour, IAttack
{
    public SoldierEntity soldierEntity;
    public void TakeDamage(string state)
    {
        // With no target, every state is ignored.
        if (soldierEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    {
                        soldierEntity.healthTarget.HitDamage(UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax), EffectType.blood_white);
                        break;
                    }
                // atk2 through skill3 are empty cases, and unknown names fall to default, so none
                // of them cause damage.
                case "atk2":
                    {
                        break;
                    }
                case "atk3":
                    {
                        break;
                    }
                case "skill1":
                    {
                        break;
                    }
                case "skill2":
                    {
                        break;
                    }
                case "skill3":
                    {
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
