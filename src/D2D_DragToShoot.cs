using UnityEngine;

/// <summary>This class allows you to fire projectiles from the specified throw point (based on mouse position).
/// You click and drag to control speed.
/// This component should be placed on a camera.</summary>
[AddComponentMenu("Destructible 2D/D2D Drag To Shoot")]
public class D2D_DragToShoot : Singleton<D2D_DragToShoot>
{
	/// <summary>The projectile GameObject that will be spawned when you fire.
	/// This GameObject should usually have a Rigidbody2D attached.</summary>
	private GameObject Bullet;
	/// <summary>炸书弹药 </summary>
	public GameObject bookBullet;
	/// <summary>法式吐司弹药 </summary>
	public GameObject DestroyBullet;
	/// <summary>Used to control the precise angle of approach.</summary>
	public float AngleOffset;

	/// <summary>Random Angle.</summary>
	public float AngleRandomness;

	/// <summary>An optional indicator sprite used to display the angle and power.</summary>
	public SpriteRenderer Indicator;

	/// <summary>An optional indicator sprite used to display the angle and power.</summary>
	public SpriteRenderer PowerFrame;

	/// <summary>This allows you to control how fast the projectile travels.</summary>
	public float Power = 3f;
	private bool down;

	private Vector3 startMousePosition;

	private Vector2 throwDir = Vector2.zero;

	/// <summary>The point from which the bullet will be fired.</summary>
	public Transform throwPoint;
	public UISprite powerFrameSprite;
	public UISprite powerSprite;
	public Transform powerObejct;
	public Camera uiC;
	public UICamera uicm;
	public float scaleTime;
	Vector3 pos;

	public Transform powerPos;

	private float scale;
	private Vector3 norDir;

	/// <summary>
	/// Besides picking the default ammunition, this doubles the sharpness of every destructible
	/// sprite present at startup.
	/// </summary>
	void Start()
	{
		//设置默认子弹
		Bullet = bookBullet;
		foreach (var ds in D2D_DestructibleSprite.DestructibleSprites)
		{
			ds.Sharpness *= 2.0f;
		}
	}
	/// <summary>
	/// 切换弹药
	/// </summary>
	/// <param name="bt"></param>
	public void ChangeBullet(bulletType bt)
	{
		// Any other bulletType value leaves the current Bullet unchanged.
		switch (bt)
		{
			case bulletType.bookBullet: Bullet = bookBullet; break;
			case bulletType.DestroyBullet: Bullet = DestroyBullet; break;
		}
	}
	protected virtual void Update()
	{
		// Press, release and gauge updates are only handled while NGUI reports the pointer over an
		// object tagged "UIRoot".
		if (
			UICamera.hoveredObject != null && UICamera.hoveredObject.tag == "UIRoot"
			)
		{
			if (Input.GetMouseButton(0) == true && down == false)
			{
				down = true;

				//开始发射 记录一下发射位置
				startMousePosition = throwPoint.position;


			}

			//发射代码

			if (Input.GetMouseButton(0) == false && down == true)
			{
				down = false;

				// Fire runs 0.2 seconds after the throw animation starts and reads the mouse
				// position at that moment, not at release.
				if (GameManager.Instance.UseWeapon())
				{

					HeroControl.Instance.PlayThrowAni();
					Invoke("Fire", 0.2f);
				}

			}

			// 显示发射 指示条
			if (Indicator != null)
			{
				powerObejct.gameObject.SetActive(down);
				if (Camera.main != null && down == true)
				{
					//触控位置 为目标点
					var mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The first 3 world units of drag give no power: distance 53 with scaleTime 2
					// gives (53 - 3) * 0.01 * 2 = 1.0, a full gauge; under 3 it goes negative.
					scale = (Vector3.Distance(mouseWorldPosition, startMousePosition) - 3) * 0.01f * scaleTime;

					var angle = D2D_Helper.Atan2(mouseWorldPosition - startMousePosition) * Mathf.Rad2Deg;
					// The throw point is mapped to screen space through the main camera, then into
					// the NGUI camera's world so the gauge sits over it.
					pos = Camera.main.WorldToScreenPoint(startMousePosition);


					pos = uiC.ScreenToWorldPoint(pos);

					pos.z = 0;

					powerObejct.position = pos;
					powerObejct.localRotation = Quaternion.Euler(0, 0, -angle);
					powerSprite.fillAmount = scale;
				}
			}
		}
	}

	public void Fire()
	{
		if (Camera.main != null && Bullet != null)
		{
			var mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			var direction = (mouseWorldPosition - startMousePosition);

			// 角度
			var angle = D2D_Helper.Atan2(direction) * -Mathf.Rad2Deg + AngleOffset + Random.Range(-0.5f, 0.5f) * AngleRandomness;

			var clone = D2D_Helper.CloneGameObject(Bullet, null, startMousePosition, Quaternion.Euler(0.0f, 0.0f, angle));

			var body = clone.GetComponent<Rigidbody2D>();

			if (body != null)
			{
				norDir = (mouseWorldPosition - startMousePosition).normalized;

				throwDir.x = norDir.x;
				throwDir.y = norDir.y;

				// scale is the value left by the last Update; above 1 the speed is capped at 8 *
				// Power along the aim, for example 24 with Power 3.
				if (scale > 1)
				{
					scale = 1;
					throwDir *= 8;
					body.velocity = throwDir * Power;
				}
				else
				{
					// Otherwise speed grows with drag length, since the unnormalised offset is
					// used.
					body.velocity = (mouseWorldPosition - startMousePosition) * Power;
				}
			}
		}

		// Clears any other queued Fire calls, so two releases within 0.2 seconds spawn only one
		// projectile.
		CancelInvoke("Fire");
	}
}
