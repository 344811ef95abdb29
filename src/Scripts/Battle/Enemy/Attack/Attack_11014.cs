/*
 * Applies this enemy's attack states to healthTarget when a target exists. "atk1" deals a plain
 * roll between atkMin and atkMax, and "skill1" also shows an effect at the target.
 */
using System;
using UnityEngine;

public class Attack_11014 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public GameObject bullet;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null))
		{
			if (!(state == "atk1"))
			{
				if (state == "skill1")
				{
					// The effect prefab is loaded from Resources on every skill use and spawned at
					// the target's position. The same normal roll as "atk1" then follows.
					GameSpawner.Instance.Create(Resources.Load<GameObject>("effect/monster/Effect_11014"), enemyEntity.target.transform.position, 0.5f);
					enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
				}
			}
			else
			{
				enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
			}
		}
	}
}
