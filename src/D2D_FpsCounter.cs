using UnityEngine;

/// <summary>This component calculates the current FPS and stores it in the specified UILabel component.</summary>
[AddComponentMenu("Destructible 2D/D2D FPS Counter")]
public class D2D_FpsCounter : MonoBehaviour
{
	/// <summary>This label will contain the FPS value every second.</summary>
	public UILabel Text;

	private float counter;

	private int frames;

	private float fps;

	protected virtual void Update()
	{
		this.counter += Time.deltaTime;
		this.frames++;

		if (this.counter >= 1.0f)
		{
			// Averages over a window of at least one second: 58 frames in 1.02 s gives 56.9, shown
			// as "57". Until then it shows 0.
			this.fps     = this.frames / this.counter;
			this.counter = 0.0f;
			this.frames  = 0;
		}

		if (this.Text != null)
		{
			this.Text.text = "FPS: " + this.fps.ToString("0");
		}
	}
}
