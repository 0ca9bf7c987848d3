// Stand-in for Destructible 2D's helper: a small replacement with only the members the game calls.
using UnityEngine;

public static class D2D_Helper
{
	public static float Divide(float a, float b)
	{
		return b != 0 ? a / b : 0;
	}

	public static GameObject CloneGameObject(GameObject prefab)
	{
		return (GameObject)Object.Instantiate(prefab);
	}

	public static GameObject CloneGameObject(GameObject prefab, Transform parent, Vector3 position, Quaternion rotation)
	{
		var clone = (GameObject)Object.Instantiate(prefab, position, rotation);
		if (parent != null) clone.transform.parent = parent;
		return clone;
	}

	// The angle of v in radians, measured from up, clockwise.
	public static float Atan2(Vector2 v)
	{
		return Mathf.Atan2(v.x, v.y);
	}

	public static void SetPosition(Transform transform, Vector3 position)
	{
		transform.position = position;
	}

	public static void Destroy(Object o)
	{
		Object.Destroy(o);
	}
}
