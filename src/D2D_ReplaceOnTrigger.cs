using UnityEngine;

/// <summary>This component allows you to destroy this GameObject when it triggers something.</summary>
[AddComponentMenu("Destructible 2D/D2D Replace On Trigger")]
public class D2D_ReplaceOnTrigger : MonoBehaviour
{
	/// <summary>The GameObject that should be spawned before destroying this GameObject.</summary>
	public GameObject Spawn;

	/// <summary>If you set this to <b>true</b>, then objects with the same tag that triggers this object will be ignored.</summary>
	public bool IgnoreSameTag;

	/// <summary>If you set this to <b>true</b>, then this object can be destroyed by triggering other triggers.</summary>
	public bool CanHitTrigger;

	protected virtual void OnTriggerEnter2D(Collider2D collider)
	{
		// The same-tag check runs before the trigger check, so either filter alone can skip the
		// hit.
		if (this.IgnoreSameTag == true && this.tag == collider.tag)
		{
			return;
		}

		if (this.CanHitTrigger == false && collider.isTrigger == true)
		{
			return;
		}

		// Destruction is deferred to the end of the frame, so transform.position and rotation are
		// still valid for the spawn below.
		Destroy(gameObject);

		if (this.Spawn != null)
		{
			Instantiate(this.Spawn, transform.position, transform.rotation);
		}
	}
}
