using UnityEngine;

/// <summary>This component allows you to spawn a GameObject when you collide with something.</summary>
[AddComponentMenu("Destructible 2D/D2D Spawn On Collision")]
public class D2D_SpawnOnCollision : MonoBehaviour
{
	/// <summary>The minimum velocity a collision must have to spawn the GameObject.
	/// For looping demos, this should be zero.
	/// For tweaking purposes, this can be any value.</summary>
	public float RelativeVelocityRequired = 1.0f;

	/// <summary>The GameObject that should be spawned.</summary>
	public GameObject Spawn;

	/// <summary>The cooldown time between each spawn.</summary>
	public float SpawnCooldown;

	private float cooldownTimer;

	protected virtual void OnCollisionEnter2D(Collision2D collision)
	{
		// The timer starts at 0, so the first fast-enough collision always spawns; a SpawnCooldown
		// of 0 lets every qualifying collision spawn.
		if (this.Spawn != null && cooldownTimer <= 0.0f)
		{
			if (collision.relativeVelocity.magnitude >= this.RelativeVelocityRequired)
			{
				// Slow collisions do not reset the cooldown.
				cooldownTimer = SpawnCooldown;

				var contact = collision.contacts[0];

				Instantiate(this.Spawn, contact.point, transform.rotation);
			}
		}
	}

	protected virtual void Update()
	{
		// Keeps decreasing past zero; only the sign matters for the check above.
		cooldownTimer -= Time.deltaTime;
	}
}
