/*
 * A clickable gold pickup, behaving like DiamondReward. It bobs and pulses until the first click.
 * That click credits its value to UIController.Instance.Gold instead of the static diamond total,
 * then plays the same text pop and sprite float and fade before self-destructing after 0.6 s.
 */
using UnityEngine;
using DG.Tweening;

public class GoldReward : MonoBehaviour {

	[SerializeField]
	private tk2dSprite sprite;
	[SerializeField]
	private tk2dSprite shadow;

	//text
	[SerializeField]
	private tk2dTextMesh txtValue;
	
	private GameObject _gold;
	private GameObject _shadow;
	private GameObject _txt;
	
	private Tweener hoverTween;
	private Tweener shadowTween;


	
	private int value;
	private bool clicked;
	// Use this for initialization
	void Start () {
		_gold = sprite.gameObject;
		_shadow = shadow.gameObject;
		_txt = txtValue.gameObject;
		
		hoverTween = _gold.transform.DOLocalMoveY(_gold.transform.localPosition.y + 0.08f, 1.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		
		shadowTween = _shadow.transform.DOScale(0.7f, 1.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
	}

	public void SetValue(int value){
		this.value = value;
		txtValue.text = "+" + value;
		txtValue.Commit();
	}
	
	public void OnClickReward(){
		// The object lives 0.6 s after a click, so this guard keeps a second click from paying
		// again.
		if (clicked) return;
		clicked = true;
		hoverTween.Kill(false);
		shadowTween.Kill(false);

		// This writes through UIController's Gold, not GameStatic.m_Gold.
		UIController.Instance.Gold += value;
		
		_shadow.SetActive(false);
		_txt.SetActive(true);
		
		//tween value
		_txt.transform.DOScale(0.2F, 0.25F).From().SetEase(Ease.Linear);
		txtValue.DOFade(0.2F,0.25F).From().SetEase(Ease.Linear);
		
		sprite.DOFade(0F,0.25F).SetEase(Ease.Linear);
		_gold.transform.DOLocalMoveY(_gold.transform.localPosition.y + 0.5F , 0.25F).SetEase(Ease.Linear);
		
		Destroy(gameObject,0.6F);
	}
}
