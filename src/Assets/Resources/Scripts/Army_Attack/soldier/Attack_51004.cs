/*
 * Single live attack state for a SoldierEntity: atk1 plays Sword Attack and hits healthTarget for
 * a random value between atkMin and atkMax, shown with a red blood effect; atk2, atk3 and the
 * skill states do nothing.
 */
using UnityEngine;
public class Attack_51004 : MonoBehaviour, IAttack
{
    public SoldierEntity soldierEntity;
    public void TakeDamage(string state)
    {
        // A missing target suppresses both the sound and the damage.
        if (soldierEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    {
                        AudioManager.instance.PlaySound2D("Sword Attack");
                        soldierEntity.healthTarget.HitDamage(UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax), EffectType.blood_red);
                        break;
                    }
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
                // Unrecognised names land here and are ignored.
                default:
                    break;
            }
        }
    }
}
