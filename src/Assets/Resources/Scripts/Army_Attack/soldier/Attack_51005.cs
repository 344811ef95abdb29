/*
 * Handler for a SoldierEntity: atk1 spawns the bullet prefab at the entity's center and arms its
 * Arrow with a damage roll and the target, while atk2 hits healthTarget directly with red blood;
 * other states are empty.
 */
using UnityEngine;
public class Attack_51005 : MonoBehaviour, IAttack
{
    public SoldierEntity soldierEntity;
    public GameObject bullet;
    public void TakeDamage(string state)
    {
        if (soldierEntity.target != null)
        {
            switch (state)
            {
                case "atk1":
                    {
                        // The roll between atkMin and atkMax happens at launch and is stored in
                        // m_Atk; end holds the target's Transform itself, and bullet must carry an
                        // Arrow.
                        GameObject arrow = GameSpawner.Instance.Create(bullet, soldierEntity.center.position);
                        arrow.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax);
                        arrow.GetComponent<Arrow>().end = soldierEntity.target.transform;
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
