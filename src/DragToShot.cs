/*
 * Runs a drag-and-release throw. Pressing over the UI root fixes the start point at throwPoint,
 * and dragging fills a power gauge. Releasing fires 0.2 seconds later if GameManager grants a
 * weapon use. Fire launches whichever prefab ChangeBullet last chose, or bookBullet by default,
 * from the start point toward the mouse.
 */
using UnityEngine;

public class DragToShot : Singleton<DragToShot>
{

    private GameObject Bullet;
    public GameObject bookBullet;
    public GameObject DestroyBullet;
	public float AngleOffset;
	public float AngleRandomness;
	public SpriteRenderer Indicator;
	public SpriteRenderer PowerFrame;
    public float Power = 3;
    private bool down = false;
	private Vector3 startMousePosition;
    public Transform throwPoint;
    private Vector2 throwDir = Vector2.zero;
    public UISprite powerFrameSprite;
    public UISprite powerSprite;
    public Transform powerObejct;
    public Transform powerPos;
    public Camera uiC;
    public UICamera uicm;
    public Camera MainCamera;
    public float scaleTime;

    private Vector3 pos;
    private float scale;
    private Vector3 norDir;
    void Start()
    {
        Bullet = bookBullet;
    }

    public void ChangeBullet(bulletType bt)
    {
        switch (bt)
        {
            case bulletType.bookBullet: 
                Bullet = bookBullet;
                break;
            case bulletType.DestroyBullet:
                Bullet = DestroyBullet;
                break;
        }
    }

    protected virtual void Update()
    {
        // Input is read only while NGUI hovers an object tagged "UIRoot", so a release elsewhere
        // leaves down set.
        if ((UICamera.hoveredObject != null) && (UICamera.hoveredObject.tag == "UIRoot"))
        {
            if (Input.GetMouseButton(0) && !down)
            {

                down = true;

                startMousePosition = throwPoint.position;
            }

            if (!Input.GetMouseButton(0) && down)
            {
                down = false;

                if (Singleton<GameManager>.Instance.UseWeapon())
                {
                    Invoke("Fire", 0.2f);
                }

            }

            if (Indicator != null)
            {
                powerObejct.gameObject.SetActive(down);
                if ((Camera.main != null)&& (down == true))
                {
                    Vector3 mouseWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // The fill grows 1% per world unit beyond 3, times scaleTime: a distance of 13
                    // with scaleTime 5 gives (13-3)*0.01*5 = 0.5.
                    scale = (Vector3.Distance(mouseWorldPosition, startMousePosition) -3) * 0.01f * scaleTime;
                    float angle = D2D_Helper.Atan2(mouseWorldPosition - startMousePosition) * Mathf.Rad2Deg;
                    // The start point, moved 43 units along z, is mapped through screen space into
                    // UI camera space so the gauge sits over it.
                    pos = Camera.main.WorldToScreenPoint(startMousePosition+new Vector3(0,0,43));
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
        if ((MainCamera != null) && (Bullet != null))
        {
            // Aim uses the mouse position when Fire runs, 0.2 seconds after release, not the
            // position at release.
            Vector3 mouseWorldPosition = MainCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector3 direction = mouseWorldPosition - startMousePosition;

            // Random.Range returns a value from -0.5 to 0.5, so an AngleRandomness of 10 turns the
            // spawn rotation by up to 5 degrees either way.
            float angle = D2D_Helper.Atan2(direction) * -Mathf.Rad2Deg + AngleOffset + Random.Range(-0.5f, 0.5f) * AngleRandomness;
            GameObject clone = Instantiate(Bullet, startMousePosition, Quaternion.Euler(0, 0, angle)) as GameObject;
            Rigidbody rigidbody = clone.GetComponent<Rigidbody>();

            if (rigidbody != null)
            {
                norDir = (mouseWorldPosition - startMousePosition).normalized;
                throwDir.x = norDir.x;
                throwDir.y = norDir.y;
                // z is dropped after normalising, so the speed equals Power only when both points
                // share z; a prefab without a 3D Rigidbody gets no velocity.
                rigidbody.velocity = new Vector3(throwDir.x, throwDir.y, 0) * Power;
            }
        }

        // This also clears any other queued Fire, so two releases within 0.2 seconds throw only
        // once.
        CancelInvoke("Fire");
	}
}
