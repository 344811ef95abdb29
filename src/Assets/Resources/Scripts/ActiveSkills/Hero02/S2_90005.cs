/*
 * Damages every entering Monster_Tag collider that carries an IHealth by the public damage value,
 * then removes its GameObject on the first Complete event of its SkeletonAnimation.
 */
using Spine.Unity;
using UnityEngine;

public class S2_90005 : MonoBehaviour
{
    SkeletonAnimation m_Animation;
    public float damage;
    void Start()
    {
        m_Animation = GetComponent<SkeletonAnimation>();
        m_Animation.state.Complete += OnAnimationComplete;
    }

    private void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        Destroy(gameObject);
    }
    void OnTriggerEnter2D(Collider2D coll)
    {

        // Colliders with any other tag pass through untouched.
        if (coll.gameObject.tag == "Monster_Tag")
        {
            IHealth ihealth = coll.gameObject.GetComponent<IHealth>();
            if (ihealth != null)
            {
                ihealth.HitDamage(this.damage, EffectType.blood_red);
            }
        }
    }
}
