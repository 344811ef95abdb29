/*
 * Applies skill hits to monsters: when a 2D trigger collider tagged "Monster_Tag" with an IHealth
 * component enters this one, the player's m_TypeOfSkill decides the effect. Type 2 deals skill2
 * damage and, if the monster also has IEffect, stuns it for skill2's time_stun; type 3 deals
 * skill3 damage only; any other type does nothing.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour
{
    public PlayerEntity scrPlayerEntity;

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag.Equals("Monster_Tag"))
        {
            IHealth iHealthMonster = coll.GetComponent<IHealth>();
            IEffect iEffectMonster = coll.GetComponent<IEffect>();
            if (iHealthMonster != null)
            {
                if (scrPlayerEntity.m_TypeOfSkill == 2)
                {
                    iHealthMonster.HitDamage(scrPlayerEntity.skill2Property.damage, EffectType.blood_red);
                    if (iEffectMonster != null)
                    {
                        iEffectMonster.Stun(scrPlayerEntity.skill2Property.time_stun);
                    }
                }
                else if (scrPlayerEntity.m_TypeOfSkill == 3)
                {
                    iHealthMonster.HitDamage(scrPlayerEntity.skill3Property.damage, EffectType.blood_red);
                }
            }
        }
    }
}
