/*
 * Maps animation-state names to actions. atk1 fires a bullet that carries a damage roll, atk2 hits
 * summonEntity.healthTarget directly with red blood, and skill1 moves this object onto the target;
 * every branch needs summonEntity.target set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Attack_61003 : MonoBehaviour, IAttack {

    public SummonEntity summonEntity;

    public void TakeDamage(string state) {
        if (summonEntity.target != null) {
            switch (state) {
                case "atk1":
                    // The bullet starts 0.15 units above this object's origin in local space, and
                    // its Pilot component receives the roll in m_Atk and the target transform in
                    // end, so no health is reduced here.
                    GameObject bullet = GameSpawner.Instance.Create(summonEntity.bullet, transform.TransformPoint(0, 0.15f, 0));
                    bullet.GetComponent<Pilot>().m_Atk = Random.Range(summonEntity.atkMin, summonEntity.atkMax);
                    bullet.GetComponent<Pilot>().end = summonEntity.target.transform;
                    break;
                case "atk2":
                    summonEntity.healthTarget.HitDamage(Random.Range(summonEntity.atkMin, summonEntity.atkMax), EffectType.blood_red);
                    break;
                case "atk3":                
                    break;
                case "skill1":
                    transform.position = summonEntity.target.transform.position;
                    break;
                case "skill2":                    
                    break;
                case "skill3":
                    break;
            }
        }
    }
}
