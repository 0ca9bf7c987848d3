/*
 * Turns a press, drag and release into a throw. Pressing shows the aim indicator, dragging up or
 * down turns it and dragging sideways sets the power. Releasing reads the aim direction and spends
 * a shot through GameManager; if that succeeds, it plays the throw animation and spawns a pooled
 * bullet 0.85 seconds later.
 */
using UnityEngine;
using PathologicalGames;

public class Shoot_3D:MonoBehaviour
{
	public Transform bookBullet;
	public Transform throwPos;
	private Transform bulletPadding;
	public float power;
	public Transform powerObject;
	public Transform powerUIObject;
	private Vector3 pos;
	private float powerScale;
	private float org_touchX;
	private float cur_touchX;
	public UISprite powerSprite;
	private Quaternion org_angle;
	public float powerUserScale=1.0f; 
	private float anglePadding;
	private Vector3 org_pos;
	public float scalePdding;

	public Transform startPoint;
	public Transform orgPoint;
	private Vector3 v_Dir;

	Animator _ani;
	void Start()
	{
		org_angle=powerObject.transform.rotation;

		_ani=GetComponent<Animator>();
	}

	void Update()
	{
		if(!Singleton<GameManager>.Instance.isGameOver)
		{
			if(Input.GetMouseButtonDown(0))
			{
				org_pos=Input.mousePosition;
				org_touchX=org_pos.x;
				
				// Half power lasts only until the first held frame, which recomputes power from
				// the horizontal drag.
				powerScale=0.5f;
				powerSprite.fillAmount=0.5f;
				powerObject.gameObject.SetActive(true);
				powerUIObject.gameObject.SetActive(true);
			}
			else if(Input.GetMouseButtonUp(0))
			{

				powerObject.gameObject.SetActive(false);
				powerUIObject.gameObject.SetActive(false);

				// The aim is the direction from orgPoint to startPoint in the xy plane, read at
				// the moment of release.
				v_Dir=new Vector3(startPoint.position.x-orgPoint.position.x,startPoint.position.y-orgPoint.position.y,0);
				v_Dir=v_Dir.normalized;

				if(Singleton<GameManager>.Instance.UseWeapon())
				{
					Fire();
				}
			}
			else if(Input.GetMouseButton(0))
			{
				// Vertical drag in pixels times scalePdding gives the degrees of z rotation added
				// to the starting angle.
				anglePadding=Input.mousePosition.y-org_pos.y;	
				powerObject.transform.rotation=org_angle*Quaternion.Euler(new Vector3(0,0,anglePadding*scalePdding));

				cur_touchX=Input.mousePosition.x;
				// Every 100 pixels of rightward drag adds powerUserScale, clamped to 0 to 1: with
				// a scale of 1, a 50-pixel drag gives 0.5 and a leftward drag gives 0.
				powerScale=(cur_touchX-org_touchX)*0.01f*powerUserScale ;
				if(powerScale>1)
					powerScale=1;
				if(powerScale<0)
					powerScale=0;

				powerSprite.fillAmount=powerScale;
				
				// Projects the world indicator to the screen and then into the NGUI camera's world
				// space, so the UI element sits over it.
				pos=Camera.main.WorldToScreenPoint(powerObject.position);
				pos=UICamera.currentCamera.ScreenToWorldPoint(pos);
				pos.z=0;
				powerUIObject.position=pos;

				powerUIObject.localRotation=powerObject.rotation;
			}
		}
	}

	public void Fire()
	{
		_ani.SetTrigger("isThrow");
		// ThrowBullet runs 0.85 seconds later and uses whatever v_Dir and powerScale hold at that
		// time.
		Invoke("ThrowBullet",0.85f);
	}

	private void ThrowBullet()
	{

		Singleton<SoundManager>.Instance.PlayThrowSound();
		Vector3 birthP=throwPos.position;
		// The bullet spawns 0.8 units further along z than throwPos.
		birthP.z+=0.8f;
		bulletPadding=PoolManager.Pools["PlayerPool"].Spawn(bookBullet,birthP,Quaternion.identity);
		bulletPadding.localScale=Vector3.one;
		// Speed is power times powerScale along v_Dir, and the spin about z grows with power.
		bulletPadding.GetComponent<Rigidbody>().velocity=(v_Dir*power*powerScale);
		bulletPadding.GetComponent<Rigidbody>().AddTorque(new Vector3(0,0,-4.4f*power));
		// Cancels any other pending ThrowBullet, so when two throws are queued within 0.85 seconds
		// only the first spawns a bullet.
		CancelInvoke("ThrowBullet");
	}
}
