/*
 * Draws four stacked GUI buttons every GUI pass: one reloads the loaded scene, and the other three
 * act on each sprite in D2D_DestructibleSprite.DestructibleSprites, either halving, blurring or
 * doubling Sharpness.
 */
using UnityEngine;

/// <summary>This class provides an example for changing destructible materials in runtime (halve pixels, blur alpha, change sharpness)</summary>
[ExecuteInEditMode]
[AddComponentMenu("Destructible 2D/D2D Demo GUI")]
public class D2D_DemoGUI : MonoBehaviour
{
	protected virtual void OnGUI()
	{
		// Buttons sit 55 pixels apart (50 tall plus a 5 gap), from y 50 down to y 215.
		var reloadRect    = new Rect(5.0f,  50.0f, 100.0f, 50.0f);
		var halveRect     = new Rect(5.0f, 105.0f, 100.0f, 50.0f);
		var blurRect      = new Rect(5.0f, 160.0f, 100.0f, 50.0f);
		var sharpnessRect = new Rect(5.0f, 215.0f, 100.0f, 50.0f);

		if (GUI.Button(reloadRect, "Reload") == true)
		{
			Application.LoadLevel(Application.loadedLevel);
		}

		if (GUI.Button(halveRect, "Halve") == true)
		{
			foreach (var ds in D2D_DestructibleSprite.DestructibleSprites)
			{
				ds.HalveAlphaTexAndSplitMinPixels();
			}
		}

		if (GUI.Button(blurRect, "Blur") == true)
		{
			foreach (var ds in D2D_DestructibleSprite.DestructibleSprites)
			{
				ds.BlurAlphaTex();
			}
		}

		if (GUI.Button(sharpnessRect, "Sharpness") == true)
		{
			foreach (var ds in D2D_DestructibleSprite.DestructibleSprites)
			{
				// Doubling compounds per click, so three clicks give eight times the starting
				// sharpness.
				ds.Sharpness *= 2.0f;
			}
		}
	}
}
