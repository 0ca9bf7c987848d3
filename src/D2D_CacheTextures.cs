using System.Collections.Generic;
using UnityEngine;

/// <summary>This class causes the current destructible 2D sprite's texture to be stored in memory (useful for iPhones)</summary>
[AddComponentMenu("Destructible 2D/D2D Cache Textures")]
public class D2D_CacheTextures : MonoBehaviour
{
	/// <summary>Textures marked with this will be kept in memory</summary>
	public List<Texture2D> ReadableTextures = new List<Texture2D>();

	protected virtual void Awake()
	{
		foreach (var texture in ReadableTextures)
		{
			// Null entries and zero-sized textures are skipped, so GetPixel(0, 0) always has a
			// pixel to read.
			if (texture != null && texture.width > 0 && texture.height > 0)
			{
				texture.GetPixel(0, 0);
			}
		}
	}
}
