// The start: does the engine's part (loads the scenes, runs frames, delivers the pointer and the
// collisions) and plays Level 1 with the game's own components. It adds no behaviour of its own.
using System;
using System.Linq;
using UnityEngine;
using PathologicalGames;
using MadLevelManager;

public static class Program
{
	/// <summary>
	/// Setting parent keeps the world position, so the new object stays at the world origin
	/// wherever its parent is. Callers set localPosition afterwards where that matters: Enemy's
	/// Head would otherwise sit at local (-6, -1, 0).
	/// </summary>
	public static GameObject Make(Transform parent, string name)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	public static T Make<T>(Transform parent, string name) where T : Component
	{
		return Make(parent, name).AddComponent<T>();
	}

	// The game scene as the editor wires it, built inactive and then activated as a load does.
	public static GameObject BuildGameScene()
	{
		var scene = new GameObject("Game");
		// Kept inactive while it is wired, so each component's fields are filled before the
		// activation at the end wakes it.
		scene.SetActive(false);
		var root = scene.transform;

		var mainCamera = Make<Camera>(root, "Main Camera");
		// Camera.main looks for an enabled camera tagged MainCamera, so this tag is what makes
		// this camera the main one.
		mainCamera.tag = "MainCamera";
		var uiCamera = Make<Camera>(root, "UI Camera");
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = 1;
		uiCamera.gameObject.AddComponent<UICamera>();

		var levels = Make<LevelManager>(root, "LevelManager");
		levels.GameSceneCamera = mainCamera;
		levels.AllLevels = Enumerable.Range(1, 20).Select(i => Make(root, "Level" + i)).ToArray();
		levels.levelLable = Make<UILabel>(root, "LevelLabel");
		levels.bgPlane1 = Make(root, "bg1");
		levels.bgPlane2 = Make(root, "bg2");
		levels.bgPlane3 = Make(root, "bg3");

		var enemy = Make(root, "Enemy");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(6, 1, 0);
		Make(enemy.transform, "Head").transform.localPosition = new Vector3(0, 0.5f, 0);
		var dead = Make<Rigidbody>(root, "EnemyDead");
		Make(dead.transform, "Head");
		dead.gameObject.SetActive(false);

		var game = Make<GameManager>(root, "GameManager");
		game.ItemNumberLabel = Make<UILabel>(root, "ItemNumberLabel");
		game.itemNumbers = Enumerable.Repeat(5, 20).ToArray();
		game.GameOverTween = Make<TweenPosition>(root, "GameOver");
		game.GameOverTween.from = new Vector3(0, 2, 0);
		game.gameSceneUI = Make<UIPanel>(root, "GameSceneUI");
		game.winSprite = Make(root, "Win");
		game.loseSprite = Make(root, "Lose");
		game.NextButton = Make<ButtonEvent>(root, "Next").gameObject;
		game.NextButton.GetComponent<ButtonEvent>().isNextButton = true;
		game.enemyDeadObject = dead.transform;
		game.star1Pos = Make<TweenPosition>(root, "Star1");
		game.star1Scale = game.star1Pos.gameObject.AddComponent<TweenScale>();
		game.star2Pos = Make<TweenPosition>(root, "Star2");
		game.star2Scale = game.star2Pos.gameObject.AddComponent<TweenScale>();
		game.star3Pos = Make<TweenPosition>(root, "Star3");
		game.star3Scale = game.star3Pos.gameObject.AddComponent<TweenScale>();

		var sound = Make<SoundManager>(root, "SoundManager");
		sound.systemSource = sound.gameObject.AddComponent<AudioSource>();
		sound.roleSource = Make<AudioSource>(root, "RoleSource");
		sound.winClip = new AudioClip { name = "win" };
		sound.loseClip = new AudioClip { name = "lose" };
		sound.pangClip = new AudioClip { name = "pang" };
		sound.throwClip = new AudioClip { name = "throw" };

		var effects = Make<PSManager>(root, "PSManager");
		effects.OKGetPS = Make<ParticleSystem>(root, "OKGetPS");
		effects.HitPS = Make<ParticleSystem>(root, "HitPS");
		effects.DamagePs = Make<ParticleSystem>(root, "DamagePs");
		effects.DingPs = Make<ParticleSystem>(root, "DingPs");

		Make<GoogleMobileADScript>(root, "GoogleADMob");
		// poolName must be set before SpawnPool's Awake, which registers the pool under that name.
		// That Awake waits for the activation below, and Throw looks the pool up by this same
		// name.
		Make<SpawnPool>(root, "PlayerPool").poolName = "PlayerPool";

		var book = Make<Rigidbody>(root, "Book");
		book.gameObject.AddComponent<bookControl>();
		// The book stays inactive in the scene; Throw reads the thrown book from PlayerPool's
		// children instead.
		book.gameObject.SetActive(false);

		var hero = Make<Animator>(root, "Hero");
		var shoot = hero.gameObject.AddComponent<Shoot_3D>();
		shoot.bookBullet = book.transform;
		shoot.throwPos = Make(hero.transform, "ThrowPos").transform;
		shoot.power = 20;
		shoot.scalePdding = 0.5f;
		shoot.powerObject = Make(hero.transform, "Power").transform;
		shoot.orgPoint = shoot.powerObject;
		shoot.startPoint = Make(shoot.powerObject, "Start").transform;
		shoot.startPoint.localPosition = new Vector3(1, 0, 0);
		shoot.powerUIObject = Make(root, "PowerUI").transform;
		shoot.powerSprite = shoot.powerUIObject.gameObject.AddComponent<UISprite>();

		scene.SetActive(true);
		return scene;
	}

	// Presses the pointer at one screen point, drags it to another and releases it, a frame each.
	public static void Drag(Vector3 from, Vector3 to)
	{
		// The host derives button-down and button-up by comparing successive frames, so each
		// pointer state is set before its own frame. Frame one reports down, frame two a held
		// move, and frame three up. The pointer must be released beforehand, or no down is seen.
		Host.SetPointer(from.x, from.y, true);
		Host.Frame(0.02f);
		Host.SetPointer(to.x, to.y, true);
		Host.Frame(0.02f);
		Host.SetPointer(to.x, to.y, false);
		Host.Frame(0.02f);
	}

	// Drags by (dx, dy), then waits for the book the hero throws.
	public static Transform Throw(float dx, float dy)
	{
		// For Throw(70, 40), the drag runs from (300, 200) to (370, 240); Run(1) then plays 50
		// frames of 0.02 s.
		Drag(new Vector3(300, 200), new Vector3(300 + dx, 200 + dy));
		Host.Run(1);
		Transform thrown = null;
		// Keeps the pool's last child in the order the children were added, or null if the pool
		// holds none.
		foreach (Transform t in PoolManager.Pools["PlayerPool"].transform) thrown = t;
		return thrown;
	}

	public static void Main()
	{
		// Reset leaves the pointer released, which the first press in Drag depends on.
		Host.Reset();

		var play = new GameObject("PlayButton").AddComponent<LogoSceneButton>();
		play.buttonType = LogoSceneButton.LogoSceneButtonType.PlayButton;
		play.Clicked();
		Console.WriteLine("Title, Play: loaded " + Application.loadedLevelName);

		// The level load destroys every root object that is not kept, so the game scene is built
		// only after it. The load also makes Level 1 the current MadLevel entry.
		MadLevel.LoadLevelByName("Level 1");
		BuildGameScene();
		var game = Singleton<GameManager>.Instance;
		// An idle frame runs every Start before any pointer input arrives.
		Host.Frame(0.02f);

		var thrown = Throw(70, 40);
		Console.WriteLine("Books: " + game.ItemNumberLabel.text + "; thrown book's velocity " + thrown.GetComponent<Rigidbody>().velocity);

		// There is no physics, so the hit is delivered by hand: a Collision naming the first
		// object tagged Enemy, with zero relative velocity and no contacts.
		thrown.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectsWithTag("Enemy")[0] });
		// Run(1.2) plays 60 frames, so any Invoke due within 1.2 s fires here.
		Host.Run(1.2f);
		Console.WriteLine("Won: " + game.winSprite.activeSelf + "; enemies left: " + GameObject.FindGameObjectsWithTag("Enemy").Length);
		// Counts which of the booleans star_1 to star_3 are recorded for Level 1, giving a number
		// from 0 to 3.
		Console.WriteLine("Recorded: completed " + MadLevelProfile.IsCompleted("Level 1") + ", stars " +
			Enumerable.Range(1, 3).Count(i => MadLevelProfile.GetLevelBoolean("Level 1", "star_" + i)));
		var ads = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
		Console.WriteLine("Banner shows: " + ads.GetBanner().IsShowing + "; interstitial shows: " + ads.interstitial.IsShowing);

		game.NextButton.GetComponent<ButtonEvent>().Clicked();
		Console.WriteLine("Next: loaded " + Application.loadedLevelName + ", " + MadLevel.currentLevelName + ", arguments " + MadLevel.arguments);
	}
}
