using UnityEngine;

/// <summary>This component will destroy the current GameObject after the specified time.</summary>
[AddComponentMenu("Destructible 2D/D2D Destroy After Time")]
public class D2D_DestroyAfterTime : MonoBehaviour
{
	/// <summary>The time in seconds before the GameObject is destroyed.</summary>
	public float Seconds = 10.0f;

	protected virtual void Update()
	{
		Seconds -= Time.deltaTime;

		// A starting value of zero or less destroys the object on its first Update.
		if (Seconds <= 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
