/*
 * Drives the 2D throwing levels end to end: TwoDLevel turns level 1 into an orthographic scene
 * with a hovered UI root, a throw point and two bullet prefabs, Shooter wires either shooter
 * component to those objects, and Shoot simulates a pointer drag and returns the spawned bullet.
 * The tests then check ammo counts in the item label, how BookControl reacts to enemies, switches
 * and Ding targets, and the gauge position, rotation, fill and launch velocity each shooter
 * derives from a drag. The fields are filled by TwoDLevel and read by Shooter, so TwoDLevel must
 * run first.
 */
using UnityEngine;
using Xunit;

// The 2D levels: the game scene with an orthographic camera, the pointer over the UI root.
public class TwoDTests : GameTest
{
	GameManager game;
	Transform throwPoint;
	GameObject book, toast;

	void TwoDLevel()
	{
		game = Level(1);
		// With Shoot_3D disabled, the shooter built by Shooter is the only component here expected
		// to respond to drags.
		Find<Shoot_3D>("Hero").enabled = false;
		Camera.main.orthographic = true;
		Camera.main.transform.position = new Vector3(0, 0, -10);
		// UICamera.hoveredObject stays on this UIRoot-tagged object for every drag in these tests.
		UICamera.hoveredObject = Make("UIRoot").gameObject;
		UICamera.hoveredObject.tag = "UIRoot";
		throwPoint = Make("ThrowPoint");
		throwPoint.position = new Vector3(-4, -2, -10);
		// Each bullet carries both a Rigidbody2D and a Rigidbody, because the DragToShoot test
		// reads Rigidbody2D velocity from the shot and the DragToShot test reads Rigidbody
		// velocity.
		book = Make<Rigidbody2D>("Book2D").gameObject;
		book.AddComponent<Rigidbody>();
		toast = Make<Rigidbody2D>("Toast").gameObject;
		toast.AddComponent<Rigidbody>();
	}

	// Both shooters are wired alike; DragToShot's camera is set by the caller.
	T Shooter<T>() where T : MonoBehaviour
	{
		// dynamic lets the same field assignments work for both shooter types; they are resolved
		// at run time, so a wrong field name fails only when this line runs.
		dynamic shoot = Make<T>("Shooter");
		shoot.bookBullet = book;
		shoot.DestroyBullet = toast;
		shoot.Indicator = Make<SpriteRenderer>("Indicator");
		shoot.powerObejct = Make("Gauge");
		shoot.powerSprite = Make<UISprite>("GaugeSprite");
		shoot.uiC = UICamera.currentCamera;
		shoot.throwPoint = throwPoint;
		shoot.scaleTime = 20;
		// The DragToShoot test reads the isShoot flag from the Animator of HeroControl.Instance,
		// which this Hero2D object supplies.
		Make<Animator>("Hero2D").gameObject.AddComponent<HeroControl>();
		return (T)shoot;
	}

	// Drags from the throw point to a world point and waits for the shot.
	static Transform Shoot(Vector3 from, Vector3 to, string bullet)
	{
		Program.Drag(Camera.main.WorldToScreenPoint(from), Camera.main.WorldToScreenPoint(to));
		Host.Run(0.3f);
		// Spawned bullets are found by Unity's "(Clone)" suffix; renaming each to "Shot" keeps a
		// later Find for the same bullet from returning the earlier one.
		var shot = GameObject.Find(bullet + "(Clone)");
		if (shot != null) shot.name = "Shot";
		return shot == null ? null : shot.transform;
	}

	[Fact]
	public void ChangingAmmo()
	{
		// The callback sets itemNumbers[1] to 7 during level setup, so clicking the Toast
		// ChangeBullet shows 7/7 and one UseWeapon drops it to 6/7.
		game = Level(1, () => Singleton<GameManager>.Instance.itemNumbers[1] = 7);
		var change = Make<ChangeBullet>("Toast");
		change.BulletType = bulletType.DestroyBullet;
		Host.Frame(0.02f);
		change.Clicked();
		Assert.Equal("7/7", game.ItemNumberLabel.text);
		game.UseWeapon();
		Assert.Equal("6/7", game.ItemNumberLabel.text);

		// The scene is cleared before building the 2D level; each shooter is switched to
		// DestroyBullet and must spawn a Toast clone, and d2d is disabled first so only DragToShot
		// handles the second drag.
		Host.Reset();
		TwoDLevel();
		var d2d = Shooter<D2D_DragToShoot>();
		Host.Frame(0.02f);
		d2d.ChangeBullet(bulletType.DestroyBullet);
		Assert.NotNull(Shoot(throwPoint.position, new Vector3(1, -2, -10), "Toast"));
		d2d.enabled = false;
		var shooter = Shooter<DragToShot>();
		shooter.MainCamera = Camera.main;
		Host.Frame(0.02f);
		shooter.ChangeBullet(bulletType.DestroyBullet);
		Assert.NotNull(Shoot(throwPoint.position, new Vector3(1, -2, -10), "Toast"));
	}

	[Fact]
	public void BookIn2DLevels()
	{
		Level(1);
		var effects = Singleton<PSManager>.Instance;
		var spark = Make("Spark").gameObject;
		var enemy = Make<enemyControl>("Enemy2D");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(4, 4, 0);
		enemy.bookItem = Make("BookItem").gameObject;
		enemy.bookItem.SetActive(false);
		System.Func<BookControl> Book = () =>
		{
			var b = Make<BookControl>("Book");
			b.Spawn = spark;
			b.RelativeVelocityRequired = 2;
			b.transform.rotation = Quaternion.Euler(0, 0, 45);
			return b;
		};

		var book = Book();
		// At relative speed 1, below RelativeVelocityRequired of 2, the book must be gone after a
		// frame and the enemy's bookItem shown without OKGetPS; at speed 3 the same enemy shows
		// nothing, while a second enemy sharing that bookItem starts OKGetPS.
		Collide2D(book, enemy.gameObject, new Vector2(1, 0), Vector2.zero);
		Host.Frame(0.02f);
		Assert.True(book == null);
		Assert.True(enemy.bookItem.activeSelf);
		Assert.False(effects.OKGetPS.isPlaying);
		enemy.bookItem.SetActive(false);
		Collide2D(Book(), enemy.gameObject, new Vector2(3, 0), Vector2.zero);
		Assert.False(enemy.bookItem.activeSelf || effects.OKGetPS.isPlaying);

		var other = Make<enemyControl>("Enemy2D");
		other.tag = "Enemy";
		other.bookItem = enemy.bookItem;
		Collide2D(Book(), other.gameObject, new Vector2(3, 0), Vector2.zero);
		Assert.True(effects.OKGetPS.isPlaying);

		var sw = Make<switchControl>("Switch");
		sw.tag = "switch";
		sw.switchObjectAni = sw.gameObject.AddComponent<Animator>();
		book = Book();
		// Hitting the switch at contact (1, 2) opens it and moves HitPS there but leaves the book
		// alive; the Ding hit at (5, 6) then destroys the book and spawns a Spark clone at that
		// point with the book's 45 degree z rotation.
		Collide2D(book, sw.gameObject, new Vector2(3, 0), new Vector2(1, 2));
		Host.Frame(0.02f);
		Assert.Equal(switchStatus.open, sw.switch_status);
		Near(new Vector3(1, 2, 0), effects.HitPS.transform.position);
		Assert.True(book != null);

		var ding = Make("Ding");
		ding.tag = "Ding";
		Collide2D(book, ding.gameObject, new Vector2(3, 0), new Vector2(5, 6));
		Host.Frame(0.02f);
		Assert.True(book == null);
		var spawned = GameObject.Find("Spark(Clone)").transform;
		Near(new Vector3(5, 6, 0), spawned.position);
		Assert.Equal(45f, spawned.rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void DragToShoot()
	{
		TwoDLevel();
		var sprite = Make<D2D_DestructibleSprite>("Sprite");
		var shoot = Shooter<D2D_DragToShoot>();
		Host.Frame(0.02f);
		Assert.Equal(2f, sprite.Sharpness);

		var shot = Shoot(throwPoint.position, new Vector3(1, -2, -10), "Book2D");
		var gauge = UICamera.currentCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(throwPoint.position));
		// The gauge must sit at the throw point's screen position mapped back through the UI
		// camera, with z flattened to 0.
		Near(new Vector3(gauge.x, gauge.y, 0), shoot.powerObejct.position);
		Assert.Equal(270f, shoot.powerObejct.localRotation.eulerAngles.z, 3);
		// A 5-unit drag toward +x must give fill 0.4, z rotation 270 for gauge and bullet, and
		// velocity (15, 0); the later 10-unit drag straight up gives fill 1.4 and velocity (0,
		// 24), so the fill can exceed 1.
		Assert.Equal(0.4f, shoot.powerSprite.fillAmount, 4);
		Assert.False(shoot.powerObejct.gameObject.activeSelf);
		// The first throw uses one item, so the label drops from 5 to 4.
		Assert.Equal("4/5", game.ItemNumberLabel.text);
		Assert.True(HeroControl.Instance.GetComponent<Animator>().GetBool("isShoot"));
		Near(throwPoint.position, shot.position);
		Assert.Equal(270f, shot.rotation.eulerAngles.z, 3);
		Near(new Vector3(15, 0, 0), shot.GetComponent<Rigidbody2D>().velocity);

		shot = Shoot(throwPoint.position, new Vector3(-4, 8, -10), "Book2D");
		Assert.Equal(1.4f, shoot.powerSprite.fillAmount, 4);
		Near(new Vector3(0, 24, 0), shot.GetComponent<Rigidbody2D>().velocity);
	}

	[Fact]
	public void DragToShot()
	{
		TwoDLevel();
		var shoot = Shooter<DragToShot>();
		shoot.MainCamera = Camera.main;
		Host.Frame(0.02f);
		var shot = Shoot(throwPoint.position, new Vector3(1, -2, -10), "Book2D");
		// Unlike DragToShoot, the gauge here must sit at the screen position of the throw point
		// moved 43 units along z.
		var gauge = UICamera.currentCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(throwPoint.position + new Vector3(0, 0, 43)));
		Near(new Vector3(gauge.x, gauge.y, 0), shoot.powerObejct.position);
		Assert.Equal(270f, shoot.powerObejct.localRotation.eulerAngles.z, 3);
		Assert.Equal(0.4f, shoot.powerSprite.fillAmount, 4);
		Assert.Equal("4/5", game.ItemNumberLabel.text);
		Near(throwPoint.position, shot.position);
		Assert.Equal(270f, shot.rotation.eulerAngles.z, 3);
		// The same drag must give the 3D Rigidbody a velocity of (3, 0, 0), instead of the (15, 0)
		// Rigidbody2D velocity seen with DragToShoot.
		Near(new Vector3(3, 0, 0), shot.GetComponent<Rigidbody>().velocity);

		// Four more uses spend the 4 remaining items, so the drag must spawn no bullet and Shoot
		// returns null.
		for (int i = 0; i < 4; i++) game.UseWeapon();
		Assert.Null(Shoot(throwPoint.position, new Vector3(1, -2, -10), "Book2D"));
	}
}
