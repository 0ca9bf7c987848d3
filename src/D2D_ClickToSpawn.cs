using UnityEngine;

/// <summary>This class makes the current GameObject get spawned at the mouse position when you click.
/// Useful for testing particle/prefab collisions.</summary>
[AddComponentMenu("Destructible 2D/D2D Click To Spawn")] 
public class D2D_ClickToSpawn : MonoBehaviour
{
	/// <summary>The prefab that will be spawned after you click.</summary>
	public GameObject Prefab;

	protected virtual void Update()
	{
		if (Input.GetMouseButtonDown(0) == true)
		{
			if (Prefab != null && Camera.main != null)
			{
				var ray   = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Intersects the mouse ray with the z = 0 plane: origin z -10 and direction z 1
				// give delta -10, so the point lands at z 0.
				var delta = D2D_Helper.Divide(ray.origin.z, ray.direction.z);
				var point = ray.origin - ray.direction * delta;
				var clone = D2D_Helper.CloneGameObject(Prefab);

				clone.transform.position = point;
			}
		}
	}
}
