using UnityEngine;

// Lina's meteor (S4_90005) leaves its fire NPC through GameController.SpawnClone, which the summons' issue
// writes. Until then this puts the NPC where the meteor fell; once GameController has its own
// SpawnClone(GameObject, Vector3), the call takes that one and this file goes.
public static class SpawnCloneBridge
{
	public static void SpawnClone(this GameController gameController, GameObject prefab, Vector3 pos)
	{
		GameSpawner.Instance.Create(prefab, pos);
	}
}
