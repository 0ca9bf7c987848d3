using UnityEngine;

/// <summary>This is a component used to ensure runtime destroyed sprites are freed from the memory.
/// An instance of this component gets added with all runtime destroyed sprites and guarantees proper memory management.
/// User won't need to interact with this component.</summary>

public class D2D_RuntimeSprite : MonoBehaviour
{
	/// <summary>The sprite managed by this component.</summary>
	public Sprite Sprite;

	/// <summary>
	/// Runs when this component or its GameObject is destroyed, so the sprite is released together
	/// with it.
	/// </summary>
	protected virtual void OnDestroy()
	{
		D2D_Helper.Destroy(Sprite);
	}
}
