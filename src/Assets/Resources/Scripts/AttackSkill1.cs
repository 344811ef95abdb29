/*
 * Area skill driven by its Spine animation: each animation event nudges the object along z, an
 * event named event damages every Monster_Tag collider within 0.8 units, and the first completion
 * destroys the object; handlers are unsubscribed on disable.
 */
using Spine.Unity;
using UnityEngine;

public class AttackSkill1 : MonoBehaviour
{
    SkeletonAnimation m_Animation;
    public float damage;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        if (m_Animation != null)
        {
            m_Animation.state.Event += OnAnimationEvent;
            m_Animation.state.Complete += OnAnimationComplete;
        }
    }

    void OnDisable()
    {
        if (m_Animation != null)
        {
            m_Animation.state.Event -= OnAnimationEvent;
            m_Animation.state.Complete -= OnAnimationComplete;
        }
    }

    private void OnAnimationEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // This runs for every event, so each one moves the object 0.1 further along z regardless
        // of its name.
        transform.position += new Vector3(0, 0, 0.1f);
        if (e.ToString().Equals("event"))
        {
            // A monster with several colliders inside the circle is hit once per collider, each
            // time for the full damage.
            Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, 0.8f);
            foreach (Collider2D i in cols)
            {
                if (i.tag.Equals("Monster_Tag"))
                {
                    IHealth ihealth = i.gameObject.GetComponent<IHealth>();
                    if (ihealth != null)
                    {
                        ihealth.HitDamage(this.damage, EffectType.blood_red);
                    }
                }
            }
        }
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }
}
