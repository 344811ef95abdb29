/*
 * One-shot meteor effect that plays its animation once and destroys itself on completion. While it
 * exists, it damages monsters it touches.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Meteorite : MonoBehaviour
{
    public SkeletonAnimation m_skeletonAnimation;

    void Start()
    {
        m_skeletonAnimation.state.SetAnimation(0, "animation", false);

        m_skeletonAnimation.state.Complete += OnAnimationComplete;
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Monster_Tag")
        {
            IHealth health = coll.gameObject.GetComponent<IHealth>();
            if (health != null)
            {
                // Damage comes from skill 0's entry at the player's current level for that skill.
                // Each collider that enters the trigger is hit once per entry.
                health.HitDamage(DataSkill.SkillDictionary[0][GameStatic.m_SkillPrefs[0].Level].damage, EffectType.blood_red);
            }
        }
    }
}
