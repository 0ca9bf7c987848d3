using UnityEngine;

/// <summary>This class slices the destructible sprite when the mouse is dragged.
/// This component should be placed on a camera.</summary>
[AddComponentMenu("Destructible 2D/D2D Drag To Slice")]
public class D2D_DragToSlice : MonoBehaviour
{
	/// <summary>The image that will be stamped into the destructible sprite.</summary>
	public Texture2D StampTex;

	/// <summary>The line width.</summary>
	public float Thickness = 1.0f;

	/// <summary>The roundness of the line. 0 = very round, 1 = very square.</summary>
	public float Hardness = 1.0f;

	/// <summary>同 drag to shoot 一样使用 startmouseposition</summary>
	private Vector3 startMousePosition;

	/// <summary>An optional indicator sprite used to display the slice.</summary>
	public SpriteRenderer Indicator;


	private bool down;


	protected virtual void Update()
	{
		if (Input.GetMouseButton(0) == true && this.down == false)
		{
			// 按下点作为发射点
			this.down = true;

			// Stored in screen pixels and re-projected through the camera each time it is used.
			this.startMousePosition = Input.mousePosition;

		}
		if (Input.GetMouseButton(0) == false && this.down == true)
		{

			// 触控点 作为发射方向和角度确定的目标点
			// 按下和抬起时位置不一样所以要固定 发射点和目标点弄对了之后 两个其实角度可以变来变去
			this.down = false;
			if (Camera.main != null)
			{
				// The slice runs from the pressed point to the released point, both converted to
				// world space at release.
				var mouse = Input.mousePosition;
				// 发射点
				var mousePos = Camera.main.ScreenToWorldPoint(this.startMousePosition);
				// 目标位置
				var newPos = Camera.main.ScreenToWorldPoint(mouse);

				D2D_Destructible.SliceAll(mousePos, newPos, this.Thickness, this.StampTex, this.Hardness);
			}
		}

		if (this.Indicator != null)
		{
			// The indicator is only visible while the button is held.
			this.Indicator.enabled = this.down;

			if (Camera.main != null && this.down == true)
			{
				var mouse = Input.mousePosition;
				//作为发射点
				var mousePos = Camera.main.ScreenToWorldPoint(this.startMousePosition);
				//作为目标点
				var newPos = Camera.main.ScreenToWorldPoint(mouse);

				var scale = Vector3.Distance(newPos, mousePos);

				var angle = D2D_Helper.Atan2(newPos - mousePos) * Mathf.Rad2Deg;

				var mousePosZ = Camera.main.ScreenToWorldPoint(this.startMousePosition);
				// Keeps the indicator's own depth so only its x and y follow the press point.
				mousePosZ.z = this.Indicator.transform.position.z;
				this.Indicator.transform.position = mousePosZ;
				this.Indicator.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -angle);
				// x is the line thickness and y the drag length, so the sprite stretches from the
				// press point to the mouse.
				this.Indicator.transform.localScale = new Vector3(this.Thickness, scale, scale);
			}
		}
	}
}
