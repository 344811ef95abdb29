/*
 * Handles this enemy's attack states. "atk1" rolls direct damage between atkMin and atkMax onto
 * healthTarget, and "skill1" summons skeletons around itself. Both need a target.
 */
using System;
using UnityEngine;

public class Attack_11006 : MonoBehaviour, IAttack
{
	public EnemyEntity enemyEntity;

	public void TakeDamage(string state)
	{
		if (!(enemyEntity.target == null))
		{
			switch (state)
			{
			case "atk1":
				enemyEntity.healthTarget.HitDamage(UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax), EffectType.blood_white);
				break;
			case "skill1":
			{
				for (int i = 0; i < 5; i++)
				{
					// The cast to Vector2 drops z before the offset is added, so each skeleton
					// spawns at z 0 within 0.2 units of this enemy.
					Vector3 position = (Vector2)base.transform.position + UnityEngine.Random.insideUnitCircle * 0.2f;
					enemyEntity.gameController.SpawnSkeleton("11021", position);
				}
				break;
			}
			}
		}
	}
}
