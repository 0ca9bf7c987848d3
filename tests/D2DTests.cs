using UnityEngine;
using Xunit;

// Destructible 2D's pieces, under a main camera at (0, 0, -10) looking at z = 0.
public class D2DTests : GameTest
{
	readonly Camera view;

	/// <summary>
	/// Tagged MainCamera so that Camera.main, as in Unity, resolves to this camera for Screen and
	/// the scripts under test.
	/// </summary>
	public D2DTests()
	{
		view = Make<Camera>("Main Camera");
		view.tag = "MainCamera";
		view.transform.position = new Vector3(0, 0, -10);
		view.orthographic = true;
	}

	static Vector3 Screen(float x, float y)
	{
		return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
	}

	// A 2x2 destructible sprite at the origin, 10 pixels a unit.
	static D2D_DestructibleSprite Sprite(int layer)
	{
		var sprite = Make<D2D_DestructibleSprite>("Sprite");
		sprite.gameObject.layer = layer;
		sprite.AlphaTex = new Texture2D(20, 20);
		sprite.PixelsPerUnit = 10;
		return sprite;
	}

	static float Alpha(D2D_DestructibleSprite sprite, int x, int y)
	{
		return sprite.AlphaTex.GetPixel(x, y).a;
	}

	[Fact]
	public void ClickTools()
	{
		var spawn = Make<D2D_ClickToSpawn>("Spawner");
		spawn.Prefab = Make("Rock").gameObject;
		var p = Screen(2, 1);
		// The click at world (2, 1) must spawn a clone of the rock prefab exactly there.
		Click(p.x, p.y);
		Near(new Vector3(2, 1, 0), GameObject.Find("Rock(Clone)").transform.position);
		// Disabled so the later clicks do not spawn more rocks.
		spawn.enabled = false;

		var square = Sprite(8);
		var round = Sprite(9);
		var stamp = Make<D2D_ClickToStamp>("Stamper");
		stamp.StampTex = new Texture2D(1, 1);
		// Bit 8 selects only the square sprite's layer, so the round sprite must stay opaque.
		stamp.Layers = 1 << 8;
		p = Screen(0, 0);
		Click(p.x, p.y);
		// Pixel (10, 10) is the middle of the 20x20 texture, under the clicked origin; the stamp
		// clears it and (5, 5) but leaves (4, 4).
		Assert.Equal(new[] { 0f, 0f, 1f, 1f }, new[] { Alpha(square, 10, 10), Alpha(square, 5, 5), Alpha(square, 4, 4), Alpha(round, 10, 10) });
		stamp.Layers = 1 << 9;
		// Now only layer 9; with Hardness 0 the expected result clears the middle but leaves (5,
		// 5) opaque, which the first stamp cleared.
		stamp.Hardness = 0;
		Click(p.x, p.y);
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha(round, 10, 10), Alpha(round, 5, 5) });
	}

	[Fact]
	public void DragToSlice()
	{
		var sprite = Sprite(0);
		var slice = Make<D2D_DragToSlice>("Slicer");
		slice.StampTex = new Texture2D(1, 1);
		slice.Thickness = 0.5f;
		slice.Indicator = Make<SpriteRenderer>("Indicator");
		slice.Indicator.transform.position = new Vector3(0, 0, -1);
		var from = Screen(-1, 0);
		var to = Screen(1, 0);
		// Pressing at one end and moving to the other with the button still held shows the
		// indicator but must not cut yet.
		Host.SetPointer(from.x, from.y, true);
		Host.Frame(0.02f);
		Host.SetPointer(to.x, to.y, true);
		Host.Frame(0.02f);
		Assert.True(slice.Indicator.enabled);
		// The indicator sits at the drag's start and keeps its own z of -1.
		Near(new Vector3(-1, 0, -1), slice.Indicator.transform.position);
		// Its y axis is turned to point along +x, a turn of -90 degrees that eulerAngles reports
		// as 270.
		Assert.Equal(270f, slice.Indicator.transform.rotation.eulerAngles.z, 3);
		// x is Thickness 0.5 and y the drag's length, 2 units from x = -1 to x = 1.
		Near(new Vector3(0.5f, 2, 2), slice.Indicator.transform.localScale);
		Assert.Equal(1f, Alpha(sprite, 10, 10));
		// Releasing makes the cut and hides the indicator.
		Host.SetPointer(to.x, to.y, false);
		Host.Frame(0.02f);
		Assert.False(slice.Indicator.enabled);
		// At 10 pixels a unit the 0.5-unit cut is 5 pixels tall around row 10, so rows 10 and 8 go
		// clear while row 5 stays.
		Assert.Equal(new[] { 0f, 0f, 1f }, new[] { Alpha(sprite, 1, 10), Alpha(sprite, 18, 8), Alpha(sprite, 10, 5) });
	}

	[Fact]
	public void DemoButtons()
	{
		// Loaded first so the last button, which reloads the level, can be checked against
		// loadedLevelName.
		Application.LoadLevel("Demo");
		var sprite = Sprite(0);
		// One clear corner pixel gives the blur and the halving below exact numbers to check.
		sprite.AlphaTex.SetPixel(0, 0, new Color(1, 1, 1, 0));
		Make<D2D_DemoGUI>("GUI");
		// GUI rows count down from the top while pointer positions count up from the bottom, so
		// each button is pressed at the screen height less its GUI y.
		Click(50, UnityEngine.Screen.height - 230);
		Assert.Equal(2f, sprite.Sharpness);
		Click(50, UnityEngine.Screen.height - 175);
		// The expected values match a 3x3 average with edge pixels repeated: (1, 1) has the one
		// clear pixel among its nine samples, 8/9; (0, 0) has it in four of nine, 5/9.
		Assert.Equal(8f / 9, Alpha(sprite, 1, 1), 4);
		Assert.Equal(5f / 9, Alpha(sprite, 0, 0), 4);
		Click(50, UnityEngine.Screen.height - 120);
		Assert.Equal(10, sprite.AlphaTex.width);
		Assert.Equal(5, sprite.SplitMinPixels);
		// Halving to 10x10 averages 2x2 blocks: the new (0, 0) is the mean of the blurred 5/9,
		// 7/9, 7/9 and 8/9, since (1, 0) and (0, 1) each sample the clear pixel twice.
		Assert.Equal((5f + 7 + 7 + 8) / 36, Alpha(sprite, 0, 0), 4);
		Click(50, UnityEngine.Screen.height - 75);
		Assert.Equal("Demo", Application.loadedLevelName);
		// Reloading destroys the sprite, and it also leaves the DestructibleSprites registry.
		Assert.True(sprite == null);
		Assert.Empty(D2D_DestructibleSprite.DestructibleSprites);
	}

	[Fact]
	public void ReplacingAndSpawningOnContact()
	{
		var boom = Make("Boom").gameObject;
		boom.tag = "Boom";
		var wall = Make("Wall").gameObject;
		var enemy = Make("Enemy").gameObject;
		enemy.tag = "Enemy";
		var replace = Make<D2D_ReplaceOnCollision>("Bullet");
		replace.Spawn = boom;
		replace.RelativeVelocityRequired = 2;
		// A speed-5 hit on the Enemy-tagged object; the bullet must survive it.
		Collide2D(replace, enemy, new Vector2(5, 0), Vector2.zero);
		// Destroy acts only at the end of a frame, so a frame runs before each check on whether
		// the bullet is gone.
		Host.Frame(0.02f);
		Assert.True(replace != null);
		// The clone keeps Spawn and RelativeVelocityRequired, as Instantiate copies public fields.
		var slow = (D2D_ReplaceOnCollision)Object.Instantiate(replace);
		Collide2D(slow, wall, new Vector2(1, 0), Vector2.zero);
		Host.Frame(0.02f);
		Assert.True(slow == null);
		// Only the original Boom carries the tag, so the speed-1 hit removed the clone without
		// spawning anything.
		Assert.Single(GameObject.FindGameObjectsWithTag("Boom"));
		Collide2D(replace, wall, new Vector2(3, 0), new Vector2(1, 2));
		Host.Frame(0.02f);
		Assert.True(replace == null);
		// The speed-3 wall hit replaces the bullet with a Boom clone at the contact point (1, 2).
		Near(new Vector3(1, 2, 0), GameObject.Find("Boom(Clone)").transform.position);

		var trigger = Make<D2D_ReplaceOnTrigger>("Shell");
		trigger.tag = "Boom";
		trigger.transform.position = new Vector3(3, 3, 0);
		trigger.Spawn = boom;
		trigger.IgnoreSameTag = true;
		var other = Make<Collider2D>("Zone");
		other.isTrigger = true;
		// Neither a collider on the Boom-tagged object, which shares the shell's tag, nor a
		// trigger collider may replace the shell.
		trigger.gameObject.SendMessage("OnTriggerEnter2D", boom.AddComponent<Collider2D>());
		trigger.gameObject.SendMessage("OnTriggerEnter2D", other);
		Host.Frame(0.02f);
		Assert.True(trigger != null);
		other.isTrigger = false;
		trigger.gameObject.SendMessage("OnTriggerEnter2D", other);
		Host.Frame(0.02f);
		Assert.True(trigger == null);
		// Three: the original, the bullet's replacement and the shell's; the shell, also tagged
		// Boom, is gone.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Boom").Length);

		var spawner = Make<D2D_SpawnOnCollision>("Spawner");
		spawner.Spawn = boom;
		spawner.SpawnCooldown = 1;
		// Speed 0.5 spawns nothing; two speed-3 hits inside the 1-second cooldown spawn once;
		// after 1.1 s another hit spawns again, with no frame needed for spawns to appear.
		Collide2D(spawner, wall, new Vector2(0.5f, 0), Vector2.zero);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Boom").Length);
		Collide2D(spawner, wall, new Vector2(3, 0), Vector2.zero);
		Collide2D(spawner, wall, new Vector2(3, 0), Vector2.zero);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Boom").Length);
		Host.Run(1.1f);
		Collide2D(spawner, wall, new Vector2(3, 0), Vector2.zero);
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Boom").Length);
	}

	[Fact]
	public void TopDownVehicle()
	{
		var bullet = Make<Rigidbody2D>("Bullet");
		bullet.tag = "Bullet";
		var gun = Make<D2D_TopDownGun>("Gun");
		gun.transform.rotation = Quaternion.Euler(0, 0, 90);
		gun.Bullet = bullet.gameObject;
		gun.IsFiring = true;
		for (int i = 0; i < 5; i++) Host.Frame(0.05f);
		// Five 0.05 s frames fire three clones; with the original that makes four objects tagged
		// Bullet.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Bullet").Length);
		// (-10, 0, 0) is the gun's up axis turned 90 degrees about z, times 10.
		Near(new Vector3(-10, 0, 0), GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody2D>().velocity);
		gun.enabled = false;

		var body = Make<Rigidbody2D>("Body");
		var thruster = Make<D2D_TopDownThruster>("Thruster");
		thruster.Throttle = 0.5f;
		thruster.body = body;
		var wheel = Make<D2D_TopDownWheel>("Wheel");
		wheel.transform.position = new Vector3(1, 0, 0);
		wheel.SurfaceSpeed = 10;
		// The wheel has no body yet, so in this frame only the thruster acts on it.
		Host.Frame(0.02f);
		Near(new Vector3(0.5f, 0.5f, 0.5f), thruster.transform.localScale);
		// Throttle 0.5 shows as the thruster's scale and gives 0.5 of speed along y and 0.05 of
		// spin.
		Near(new Vector3(0, 0.5f, 0), body.velocity);
		Assert.Equal(0.05f, body.angularVelocity, 4);
		thruster.enabled = false;
		wheel.body = body;
		Host.Frame(0.02f);
		// With the thruster off, the wheel adds SurfaceSpeed 10 times the 0.02 s frame, 0.2, to
		// the speed, and that same 0.2 in radians, as degrees, to the spin.
		Near(new Vector3(0, 0.7f, 0), body.velocity);
		Assert.Equal(0.05f + 10 * 0.02f * Mathf.Rad2Deg, body.angularVelocity, 3);

		var flame = Make<D2D_MothershipThruster>("Flame");
		flame.Particles = Make<ParticleSystem>("Particles");
		flame.Core = Make<D2D_MothershipCore>("Core");
		Host.Frame(0.02f);
		Assert.True(flame.Particles.enableEmission);
		// Destroying the core must stop the flame's emission once the destroy has taken effect.
		Object.Destroy(flame.Core.gameObject);
		Host.Run(0.04f);
		Assert.False(flame.Particles.enableEmission);
	}

	[Fact]
	public void Utilities()
	{
		var timed = Make<D2D_DestroyAfterTime>("Timed");
		timed.Seconds = 0.5f;
		var follow = Make<D2D_Follow>("Follower");
		follow.Target = Make("Target");
		follow.Target.position = new Vector3(1, 2, 3);
		follow.Offset = new Vector3(0, 1, 0);
		var fps = Make<D2D_FpsCounter>("Fps");
		fps.Text = Make<UILabel>("Label");
		var runtime = Make<D2D_RuntimeSprite>("Runtime");
		runtime.Sprite = new Sprite();
		var cache = Make<D2D_CacheTextures>("Cache");
		// Inactive while the list is filled, so the component wakes only when SetActive(true)
		// makes the object active, with the null, empty and 2x2 textures already in place.
		cache.gameObject.SetActive(false);
		cache.ReadableTextures.AddRange(new[] { null, new Texture2D(0, 0), new Texture2D(2, 2) });
		cache.gameObject.SetActive(true);

		Host.Frame(0.02f);
		// Target (1, 2, 3) plus Offset (0, 1, 0).
		Near(new Vector3(1, 3, 3), follow.transform.position);
		Assert.Equal("FPS: 0", fps.Text.text);
		// 0.02 + 0.46 = 0.48 s is under the 0.5 s timer; 0.04 more passes it.
		Host.Run(0.46f);
		Assert.True(timed != null);
		Host.Run(0.04f);
		Assert.True(timed == null);
		Host.Run(0.5f);
		// 50 a second matches frames of 0.02 s.
		Assert.Equal("FPS: 50", fps.Text.text);
		var sprite = runtime.Sprite;
		Object.Destroy(runtime.gameObject);
		// The sprite made at run time is destroyed along with its object.
		Host.Frame(0.02f);
		Assert.True(sprite == null);
	}

	[Fact]
	public void ViewportCamera()
	{
		Host.SetScreen(1000, 500);
		var port = Make<Camera>("Viewport").gameObject.AddComponent<UIViewport>();
		port.topLeft = Make("TopLeft");
		port.topLeft.position = new Vector3(-8, 3, 0);
		port.bottomRight = Make("BottomRight");
		port.bottomRight.position = new Vector3(2, -2, 0);
		port.fullSize = 2;
		Host.Frame(0.02f);
		var rect = port.camera.rect;
		// The expected rect matches a main view 20 by 10 units centred on the origin on the 2:1
		// screen: x from -8 to 2 gives 0.1 to 0.6, and y from -2 to 3 gives 0.3 to 0.8.
		Near(new Vector3(0.1f, 0.3f, 0.5f), new Vector3(rect.x, rect.y, rect.width), 1e-5f);
		Assert.Equal(0.5f, rect.height, 5);
		// Equals fullSize 2 times the rect height 0.5.
		Assert.Equal(1f, port.camera.orthographicSize, 4);
	}
}
