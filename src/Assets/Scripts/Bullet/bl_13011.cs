/*
 * Destroys this object the first time any of its Spine animation tracks completes.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
public class bl_13011 : MonoBehaviour {
	public SkeletonAnimation m_Animation;
	void Start () {
		m_Animation.state.Complete +=
			delegate(Spine.AnimationState state, int trackIndex, int loopCount){
			Destroy(gameObject);
		};
	}
}
