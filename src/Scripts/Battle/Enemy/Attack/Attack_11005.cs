/*
 * Applies this enemy's hits by attack state, using the EnemyEntity assigned in the inspector.
 * "atk1" fires an arrow from the entity's center point, "atk2" rolls direct damage onto
 * healthTarget, and other states do nothing.
 */
using System;
using UnityEngine;

public class Attack_11005 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public GameObject bullet;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null))
		{
			switch (state)
			{
			case "atk1":
				if (enemyEntity.target != null)
				{
					// The damage is rolled once, when the arrow is created, and the arrow keeps it
					// as m_Atk.
					GameObject arrow = GameSpawner.Instance.Create(bullet, enemyEntity.center.position);
					arrow.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax);
					arrow.GetComponent<Arrow>().end = enemyEntity.target.transform;
				}
				break;
			case "atk2":
				enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
				break;
			}
		}
	}
}
