/*
 * Damages healthTarget while a target exists. "atk1" and "skill1" both roll the same range between
 * atkMin and atkMax, and any other state does nothing.
 */
using System;
using UnityEngine;

public class Attack_11017 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null))
		{
			if (!(state == "atk1"))
			{
				if (state == "skill1")
				{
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
