/*
 * Maps attack states to effects for a SoldierEntity: atk1 hits healthTarget directly for a random
 * roll between atkMin and atkMax with red blood, atk2 launches the bullet prefab from the entity's
 * center with the target as its end, and other states do nothing.
 */
using UnityEngine;
public class Attack_52005 : MonoBehaviour, IAttack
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
                        soldierEntity.healthTarget.HitDamage(UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax), EffectType.blood_red);
                        break;
                    }
                case "atk2":
                    {
                        // The damage is rolled now and stored on the Arrow, so the shot carries a
                        // fixed value; the bullet prefab must have an Arrow component.
                        GameObject gb = GameSpawner.Instance.Create(bullet, soldierEntity.center.position);
                        gb.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(soldierEntity.atkMin, soldierEntity.atkMax);
                        gb.GetComponent<Arrow>().end = soldierEntity.target.transform;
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
