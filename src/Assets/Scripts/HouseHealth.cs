/*
 * Applies damage to the house HP kept on UIController and destroys this object once that HP drops
 * to zero or below. Every hit, including the killing one, spawns the camp effect at a fixed local
 * offset.
 */
using System;
using UnityEngine;
public class HouseHealth : MonoBehaviour, IHealth
{
	private GameObject Effect_Camp;
	public void Start()
	{
		Effect_Camp = Resources.Load<GameObject>("effect/camp/Effect_Camp");
	}
	public void HitDamage(float damage)
	{
		UIController.Instance.CurrentHouseHp -= damage;
		if (UIController.Instance.CurrentHouseHp <= 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		GameSpawner.Instance.Create(Effect_Camp, base.transform.TransformPoint(-0.75f, 0.75f, 0f), 0.6f);
	}
	public void HitDamage(float damage, EffectType effect_type)
	{
		HitDamage(damage);
	}
	public void HitDamage(float damage, Action<bool> callback)
	{
	}
}
