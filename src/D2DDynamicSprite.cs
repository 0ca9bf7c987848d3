using UnityEngine;

/// <summary>
/// Sprite collider type.
/// </summary>
public enum D2D_SpriteColliderType
{
	None,
	
	Edge,
	
	Polygon,
	
	AutoPolygon
}

/// <summary>
/// Sprite split order.
/// </summary>
public enum D2D_SpriteSplitOrder
{
	/// <summary>
	/// Default behaviour (depends on whether we are generating polygon or edge collider).
	/// </summary>
	Default,
	
	/// <summary>
	/// Keep the largest pieces.
	/// </summary>
	KeepLargest,
	
	/// <summary>
	/// Keep the smallest pieces.
	/// </summary>
	KeepSmallest,
}
