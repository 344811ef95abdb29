/*
 * Deals a roll between atkMin and atkMax to healthTarget on "atk1" while a target exists. Every
 * other state is ignored.
 */
using System;
using UnityEngine;

public class Attack_11016 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null) && state == "atk1")
		{
			enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
		}
	}
}
