using UnityEngine;

/// <summary>This class makes the current GameObject stamp at the mouse position when you click.
/// Useful for testing runtime damage.</summary>
[AddComponentMenu("Destructible 2D/D2D Click To Stamp")]
public class D2D_ClickToStamp : MonoBehaviour
{
	/// <summary>The stamp image you want to use.</summary>
	public Texture2D StampTex;

	/// <summary>The angle of the stamp.</summary>
	public float Angle;

	/// <summary>The target layers.</summary>
	public LayerMask Layers = -1;

	/// <summary>The size of the stamp in world space.</summary>
	public Vector2 Size = Vector2.one;

	/// <summary>The roundness of the stamp. 0 = very round, 1 = very square.</summary>
	public float Hardness = 1.0f;

	protected virtual void Update()
	{
		if (Input.GetMouseButtonDown(0) == true)
		{
			if (Camera.main != null)
			{
				var ray   = Camera.main.ScreenPointToRay(Input.mousePosition);
				// Projects the mouse ray onto the z = 0 plane, where z becomes origin.z -
				// direction.z * (origin.z / direction.z) = 0.
				var delta = D2D_Helper.Divide(ray.origin.z, ray.direction.z);
				var point = ray.origin - ray.direction * delta;

				// Layers defaults to -1, which sets every bit, so the stamp hits destructibles on
				// all layers unless narrowed.
				D2D_Destructible.StampAll(point, Size, Angle, StampTex, Hardness, Layers);
			}
		}
	}
}
