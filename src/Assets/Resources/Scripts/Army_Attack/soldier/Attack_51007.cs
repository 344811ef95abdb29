/*
 * Shooting attack for a SoldierEntity: atk1 plays the soundShootAttack clip through AudioManager
 * and hits healthTarget for a random roll between atkMin and atkMax with red blood, atk2 deals the
 * same kind of hit without sound, and other states do nothing.
 */
using UnityEngine;

public class Attack_51007 : MonoBehaviour, IAttack
{
    public SoldierEntity soldierEntity;
    /// <summary>
    /// The clip is passed straight to AudioManager on atk1; atk2 plays no sound.
    /// </summary>
    public AudioClip soundShootAttack;
    public void TakeDamage(string state)
    {
        // Both sound and damage require a target.
        if (soldierEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    {
                        AudioManager.instance.PlaySound2D(soundShootAttack);
                        soldierEntity.healthTarget.HitDamage(UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax), EffectType.blood_red);
                        break;
                    }
                case "atk2":
                    {
                        soldierEntity.healthTarget.HitDamage(UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax), EffectType.blood_red);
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
