/*
 * Pooled hit marker: enabling it schedules its return to the "PoolManager" pool after 0.5 seconds,
 * and PlayAnimation grows the sprite from zero while raising it 0.2 units, both over 0.25 seconds.
 */
using DG.Tweening;
using UnityEngine;
public class HitTypeHandler : MonoBehaviour
{
	private tk2dSprite m_Sprite;
	private PathologicalGames.SpawnPool spawnPool;
	private void Awake()
	{
		spawnPool = PathologicalGames.PoolManager.Pools["PoolManager"];
		m_Sprite = GetComponent<tk2dSprite>();
	}
	private void OnEnable()
	{
		spawnPool.Despawn(transform, 0.5f);
	}
	public void PlayAnimation()
	{
		m_Sprite.DOScale(Vector3.zero, 0.25f).From().SetEase(Ease.Linear)
			.OnComplete(delegate
			{
				m_Sprite.scale = Vector3.one;
			});
		base.transform.DOLocalMoveY(base.transform.localPosition.y + 0.2f, 0.25f).SetEase(Ease.Linear);
	}
}
