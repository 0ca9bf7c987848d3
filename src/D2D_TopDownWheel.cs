using UnityEngine;

/// <summary>This component allows you to simulate a top-down wheel.
/// It applies a force to the body at the wheel's position based on the surface speed.</summary>
[AddComponentMenu("Destructible 2D/D2D Top Down Wheel")]
public class D2D_TopDownWheel : MonoBehaviour
{
	/// <summary>This allows you to control how fast the wheel will roll over a surface.</summary>
	public float SurfaceSpeed;

	/// <summary>The body affected by this wheel.</summary>
	public Rigidbody2D body;

	protected virtual void FixedUpdate()
	{
		if (this.body != null)
		{
			// Applying the force at the wheel's position rather than the centre of mass also turns
			// the body when the wheel is off-centre.
			this.body.AddForceAtPosition(transform.up * this.SurfaceSpeed, transform.position);
		}
	}
}
