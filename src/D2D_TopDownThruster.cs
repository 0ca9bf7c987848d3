using UnityEngine;

/// <summary>This component allows you to drive a Rigidbody2D based on a Throttle.
/// The GameObject is scaled to match the throttle.</summary>
[AddComponentMenu("Destructible 2D/D2D Top Down Thruster")]
public class D2D_TopDownThruster : MonoBehaviour
{
	/// <summary>The amount of speed/turn the thruster is currently being applied.
	/// Usually -1 to 1.</summary>
	public float Throttle;

	/// <summary>How much speed this thruster will apply.</summary>
	public float MoveSpeed = 50.0f;

	/// <summary>How much angular velocity this thruster will apply.</summary>
	public float TurnSpeed = 5.0f;

	/// <summary>The body you want to move.</summary>
	public Rigidbody2D body;

	protected virtual void FixedUpdate()
	{
		// The scale mirrors the throttle: 0 shrinks the object to nothing and a negative throttle
		// flips it.
		transform.localScale = new Vector3(Throttle, Throttle, Throttle);

		if (this.body != null)
		{
			// Velocity accumulates each physics step: throttle 1, MoveSpeed 50 and a 0.02 s step
			// add 1 unit per second per step.
			this.body.velocity        += this.Throttle * this.MoveSpeed * Time.fixedDeltaTime * (Vector2)transform.up;
			// Rigidbody2D angularVelocity is in degrees per second, so TurnSpeed 5 at throttle 1
			// adds 0.1 degrees per second each 0.02 s step.
			this.body.angularVelocity += this.Throttle * this.TurnSpeed * Time.fixedDeltaTime;
		}
	}
}
