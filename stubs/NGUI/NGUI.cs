// Stand-in for NGUI: a small replacement with only the members the game calls.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	// The drawn fraction of the sprite.
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	// The UI object under the pointer: NGUI casts rays at UI colliders; with no physics the host sets it.
	public static GameObject hoveredObject;
	public static Camera currentCamera;

	void Awake()
	{
		currentCamera = camera;
	}
}

// Runs forward from `from` to `to` over `duration` seconds, frame by frame, once played.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	private float factor = -1f;

	public void Play()
	{
		enabled = true;
		factor = 0f;
		Apply(0f);
	}

	void Update()
	{
		if (factor < 0f) return;
		factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
		Apply(factor);
		if (factor >= 1f) factor = -1f;
	}

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}
