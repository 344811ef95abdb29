/*
 * Applies this enemy's hits by the attack state it is given. "atk1" launches an arrow at the
 * current target, "atk2" rolls melee damage onto healthTarget, and any other state, or having no
 * target, does nothing.
 */
using System;
using UnityEngine;

public class Attack_11004 : MonoBehaviour, IAttack
{
	public GameObject bullet;

	private EnemyEntity enemyEntity;

	private void Start()
	{
		// The EnemyEntity is looked up on the same GameObject in Start, so TakeDamage needs Start
		// to have run first.
		enemyEntity = GetComponent<EnemyEntity>();
	}

	public void TakeDamage(string state)
	{
		if (enemyEntity.target != null)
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
				// The arrow appears 0.15 units up the local y axis from this object's pivot. The
				// offset is rotated and scaled with the transform.
				GameObject arrow = GameSpawner.Instance.Create(bullet, base.transform.TransformPoint(0f, 0.15f, 0f));
				arrow.GetComponent<Arrow>().m_Atk = UnityEngine.Random.Range(enemyEntity.atkMin, enemyEntity.atkMax);
				arrow.GetComponent<Arrow>().end = enemyEntity.target.transform;
			}
		}
	}
}
