/*
 * Area damage timed by Spine events: on each event named event, it gathers colliders in a circle
 * sized by m_TypeOfHero and hits every Monster_Tag one that has an IHealth, then destroys itself
 * when the animation completes, unsubscribing its handlers on disable.
 */
using Spine.Unity;
using UnityEngine;

public class AttackSkill3 : MonoBehaviour
{
    public int m_TypeOfHero;
    SkeletonAnimation m_Animation;
    public float damage;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();

        m_Animation.state.Event += OnAnimationEvent;
        m_Animation.state.Complete += OnAnimationComplete;

    }

    void OnDisable()
    {
        m_Animation.state.Event -= OnAnimationEvent;
        m_Animation.state.Complete -= OnAnimationComplete;
    }

    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {

        if (e.ToString().Equals("event"))
        {
            // The array starts empty, so hero types other than 90001 (radius 1.2) and 90002
            // (radius 1) hit nothing.
            var cols = new Collider2D[]{};
            if (m_TypeOfHero == 90001)
                cols = Physics2D.OverlapCircleAll(transform.position, 1.2f);
            else if (m_TypeOfHero == 90002)
                cols = Physics2D.OverlapCircleAll(transform.position, 1f);

            foreach (Collider2D i in cols)
            {
                // Every qualifying collider takes the full damage, with no falloff by distance.
                if (i.tag == "Monster_Tag")
                {
                    IHealth ihealth = i.gameObject.GetComponent<IHealth>();
                    if (ihealth != null)
                    {
                        ihealth.HitDamage(damage, EffectType.blood_red);
                    }
                }
            }
        }
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }

    void OnDrawGizmos()
    {
    }
}
