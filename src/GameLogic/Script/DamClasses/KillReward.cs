/*
 * A short floating marker: on spawn it fades to half alpha and rises 0.4 units over 0.25 s, then
 * destroys itself after 0.4 s.
 */
using UnityEngine;
using DG.Tweening;

public class KillReward : MonoBehaviour {

    private tk2dSprite m_Sprite;
	void Start () {
        m_Sprite = GetComponent<tk2dSprite>();

        m_Sprite.DOFade(0.5F, 0.25F).SetEase(Ease.Linear);

        transform.DOLocalMoveY(transform.localPosition.y + 0.4f , 0.25F).SetEase(Ease.Linear);
	    
		Destroy(gameObject , 0.4f);
	}
	

}
