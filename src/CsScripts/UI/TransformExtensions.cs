/*
 * Turns a Transform about the Z axis so that it faces toward, or directly away from, a world point
 * or another Transform. Any earlier rotation is cleared first, because Rotate adds to the current
 * rotation.
 */
using UnityEngine;
using DG.Tweening;

public static class TransformExtensions
{
	public static void LookAt2D(this Transform t, Vector3 worldPosition)
	{
		t.rotation = Quaternion.identity;
		// Atan2 of (self minus target) gives the angle from the target to this object, and
		// subtracting 180 flips it to face the target. For example, with self at the origin and
		// the target at (1,0), Atan2(0,-1) is 180, and 180 - 180 = 0, so the object faces +X.
		t.Rotate(Vector3.forward, (Mathf.Atan2(t.position.y - worldPosition.y, t.position.x - worldPosition.x) * (180 / Mathf.PI)) - 180);

	}

	public static void LookAt2D(this Transform t, Transform target)
	{
		t.rotation = Quaternion.identity;
		t.Rotate(Vector3.forward, (Mathf.Atan2(t.position.y - target.position.y, t.position.x - target.position.x) * (180 / Mathf.PI)) - 180);
	}

	public static void LookAwayFrom2D(this Transform t, Vector3 worldPosition)
	{
		t.rotation = Quaternion.identity;
		t.Rotate(Vector3.forward, (Mathf.Atan2(t.position.y - worldPosition.y, t.position.x - worldPosition.x) * (180 / Mathf.PI)));
	}

	public static void LookAwayFrom2D(this Transform t, Transform target)
	{
		t.rotation = Quaternion.identity;
		t.Rotate(Vector3.forward, (Mathf.Atan2(t.position.y - target.position.y, t.position.x - target.position.x) * (180 / Mathf.PI)));
	}
}
