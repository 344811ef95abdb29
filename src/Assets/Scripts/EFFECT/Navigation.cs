/*
 * Destroys its GameObject the first time an animation on its Spine skeleton reports completion.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Navigation : MonoBehaviour
{
    public SkeletonAnimation skeAnimation;

    void Start()
    {
        skeAnimation.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount)
        {
            Destroy(gameObject);
        };
    }
}
