// Stand-in for Destructible 2D's destructibles: a small replacement with only the members the game
// calls. There is no piece splitting or collider building.
using System.Collections.Generic;
using UnityEngine;

public abstract class D2D_Destructible : MonoBehaviour
{
	// The alpha covering the sprite, centred on the transform, PixelsPerUnit pixels a world unit.
	public Texture2D AlphaTex;
	public float PixelsPerUnit = 100f;

	public static void StampAll(Vector2 position, Vector2 size, float angle, Texture2D stampTex, float hardness, int layerMask)
	{
		foreach (var d in D2D_DestructibleSprite.DestructibleSprites)
			if ((layerMask & (1 << d.gameObject.layer)) != 0) d.Stamp(position, size, angle, stampTex, hardness);
	}

	// A stamp thickness wide whose up runs from start to end.
	public static void SliceAll(Vector2 start, Vector2 end, float thickness, Texture2D stampTex, float hardness)
	{
		var line = end - start;
		StampAll((start + end) / 2, new Vector2(thickness, line.magnitude), -D2D_Helper.Atan2(line) * Mathf.Rad2Deg, stampTex, hardness, -1);
	}

	// Takes away the stamp's alpha under a size-sized rectangle turned by angle degrees around
	// position; hardness 0 rounds it to an ellipse, 1 keeps it square.
	private void Stamp(Vector2 position, Vector2 size, float angle, Texture2D stampTex, float hardness)
	{
		if (AlphaTex == null || stampTex == null) return;
		var toStamp = Quaternion.Euler(0, 0, -angle);
		float power = 2 / Mathf.Max(1 - hardness, 1e-4f);
		for (int y = 0; y < AlphaTex.height; y++)
		{
			for (int x = 0; x < AlphaTex.width; x++)
			{
				var local = new Vector3(x + 0.5f - AlphaTex.width / 2f, y + 0.5f - AlphaTex.height / 2f, 0) / PixelsPerUnit;
				Vector2 world = transform.position + transform.rotation * local;
				var s = toStamp * (Vector3)(world - position);
				float u = Mathf.Abs(s.x * 2 / size.x), v = Mathf.Abs(s.y * 2 / size.y);
				if (u > 1 || v > 1 || Mathf.Pow(u, power) + Mathf.Pow(v, power) > 1) continue;
				float amount = stampTex.GetPixel(Mathf.FloorToInt((s.x / size.x + 0.5f) * stampTex.width), Mathf.FloorToInt((s.y / size.y + 0.5f) * stampTex.height)).a;
				var c = AlphaTex.GetPixel(x, y);
				c.a = Mathf.Max(0, c.a - amount);
				AlphaTex.SetPixel(x, y, c);
			}
		}
	}
}

public class D2D_DestructibleSprite : D2D_Destructible
{
	// Every live destructible sprite.
	public static readonly List<D2D_DestructibleSprite> DestructibleSprites = new List<D2D_DestructibleSprite>();
	public float Sharpness = 1f;
	public int SplitMinPixels = 10;

	protected virtual void Awake()
	{
		DestructibleSprites.Add(this);
	}

	protected virtual void OnDestroy()
	{
		DestructibleSprites.Remove(this);
	}

	// Each pixel's alpha becomes the mean of its 3x3 neighbourhood, edges repeated.
	public void BlurAlphaTex()
	{
		var blurred = new Texture2D(AlphaTex.width, AlphaTex.height);
		for (int y = 0; y < AlphaTex.height; y++)
		{
			for (int x = 0; x < AlphaTex.width; x++)
			{
				float sum = 0;
				for (int dy = -1; dy <= 1; dy++)
					for (int dx = -1; dx <= 1; dx++)
						sum += AlphaTex.GetPixel(x + dx, y + dy).a;
				var c = AlphaTex.GetPixel(x, y);
				c.a = sum / 9;
				blurred.SetPixel(x, y, c);
			}
		}
		AlphaTex = blurred;
	}

	// Each pixel of the half-sized texture is the mean of four, so it still covers the sprite.
	public void HalveAlphaTexAndSplitMinPixels()
	{
		var half = new Texture2D(AlphaTex.width / 2, AlphaTex.height / 2);
		for (int y = 0; y < half.height; y++)
		{
			for (int x = 0; x < half.width; x++)
			{
				var c = AlphaTex.GetPixel(x * 2, y * 2);
				c.a = (c.a + AlphaTex.GetPixel(x * 2 + 1, y * 2).a + AlphaTex.GetPixel(x * 2, y * 2 + 1).a + AlphaTex.GetPixel(x * 2 + 1, y * 2 + 1).a) / 4;
				half.SetPixel(x, y, c);
			}
		}
		AlphaTex = half;
		PixelsPerUnit /= 2;
		SplitMinPixels /= 2;
	}
}
