/*
 * Handles this enemy's attack states only when a target exists. "atk1" fires an arrow from the
 * entity's center, "atk2" deals direct damage to healthTarget, and other states are ignored.
 */
using System;
using UnityEngine;

public class Attack_12004 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public GameObject bullet;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null))
		{
			if (!(state == "atk1"))
			{
				if (state == "atk2")
				{
					enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
				}
			}
			else
			{
				// The arrow carries its damage, rolled at spawn, in m_Atk. Its end is set to the
				// target's transform.
				GameObject arrow = GameSpawner.Instance.Create(bullet, enemyEntity.center.position);
				arrow.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax);
				arrow.GetComponent<Arrow>().end = enemyEntity.target.transform;
			}
		}
	}
}
