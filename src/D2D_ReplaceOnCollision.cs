using UnityEngine;

/// <summary>This component allows you to destroy this GameObject when you hit something.</summary>
[AddComponentMenu("Destructible 2D/D2D Replace On Collision")]
public class D2D_ReplaceOnCollision : MonoBehaviour
{
	/// <summary>The minumum collision speed</summary>
	public float RelativeVelocityRequired;

	/// <summary>The GameObject that should be spawned before destroying this GameObject.</summary>
	public GameObject Spawn;

	protected virtual void OnCollisionEnter2D(Collision2D collision)
	{
		// 如果碰到的是敌人径直穿过不爆炸
		if (collision.gameObject.tag != "Enemy")
		{
			// Unity destroys at the end of the frame, so the spawn below can still read
			// transform.rotation.
			Destroy(gameObject);

			if (Spawn != null)
			{
				if (collision.relativeVelocity.magnitude >= RelativeVelocityRequired)
				{
					var contact = collision.contacts[0];

					// The replacement appears at the first contact point, and only for hits at
					// least RelativeVelocityRequired fast.
					Instantiate(Spawn, contact.point, transform.rotation);
				}
			}
		}
	}
}
