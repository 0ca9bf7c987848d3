using System.Linq;
using UnityEngine;
using MadLevelManager;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void TitleButtons()
	{
		var button = Make<LogoSceneButton>("Button");
		button.Clicked();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		button = Make<LogoSceneButton>("Button");
		button.buttonType = LogoSceneButton.LogoSceneButtonType.ExitButton;
		button.Clicked();
		// The exit button records a quit request with the host.
		Assert.True(Host.quitRequested);
		button.buttonType = LogoSceneButton.LogoSceneButtonType.MoreGameButton;
		button.Clicked();
		Assert.Equal("", Host.openedURL);
	}

	[Theory]
	[InlineData(2, 18f, -2f, 1)]
	[InlineData(3, 21f, -1.25f, 1)]
	[InlineData(12, 21f, -1.25f, 2)]
	[InlineData(20, 21f, -1.25f, 3)]
	public void LevelSetUp(int number, float fieldOfView, float cameraY, int background)
	{
		Level(number);
		var levels = Singleton<LevelManager>.Instance;
		// Of the twenty level objects only the one for this level, at index number - 1, is active.
		Assert.Equal(new[] { number - 1 }, Enumerable.Range(0, 20).Where(i => levels.AllLevels[i].activeSelf));
		Assert.Equal(number.ToString(), levels.levelLable.text);
		Assert.Equal(fieldOfView, Camera.main.fieldOfView);
		Near(new Vector3(0, cameraY, -43.8f), Camera.main.transform.localPosition);
		// By the rows, levels 2 and 3 use plane 1, level 12 plane 2 and level 20 plane 3; exactly
		// one plane is on.
		Assert.Equal(new[] { background == 1, background == 2, background == 3 }, new[] { levels.bgPlane1.activeSelf, levels.bgPlane2.activeSelf, levels.bgPlane3.activeSelf });
	}

	[Fact]
	public void ThrowABook()
	{
		var game = Level(1);
		var shoot = Find<Shoot_3D>("Hero");
		// Pressing alone shows the power meter at half.
		Host.SetPointer(300, 200, true);
		Host.Frame(0.02f);
		Assert.Equal(0.5f, shoot.powerSprite.fillAmount);
		Assert.True(shoot.powerObject.gameObject.activeSelf && shoot.powerUIObject.gameObject.activeSelf);
		Host.SetPointer(370, 240, true);
		Host.Frame(0.02f);
		// Dragging 70 right and 40 up while held raises the fill to 0.7 and turns the aim to 20
		// degrees.
		Assert.Equal(0.7f, shoot.powerSprite.fillAmount, 4);
		Assert.Equal(20f, shoot.powerObject.rotation.eulerAngles.z, 3);
		var onScreen = Camera.main.WorldToScreenPoint(shoot.powerObject.position);
		var onUI = UICamera.currentCamera.ScreenToWorldPoint(onScreen);
		// The on-screen meter follows the aim: powerObject projected by the main camera and back
		// through the UI camera, at z = 0.
		Near(new Vector3(onUI.x, onUI.y, 0), shoot.powerUIObject.position);
		Host.SetPointer(370, 240, false);
		Host.Frame(0.02f);
		Assert.False(shoot.powerObject.gameObject.activeSelf);
		Assert.Equal("4/5", game.ItemNumberLabel.text);
		Assert.True(shoot.GetComponent<Animator>().GetBool("isThrow"));
		// The book leaves the hand only between 0.8 and 0.9 s after release.
		Host.Run(0.8f);
		Assert.Empty(Pooled());

		Host.Run(0.1f);
		var book = Pooled().Single();
		Near(shoot.throwPos.position + new Vector3(0, 0, 0.8f), book.position);
		var angle = 20 * Mathf.Deg2Rad;
		// Speed is 20 times the fill, 14 here, along the 20-degree aim.
		Near(new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * 20 * 0.7f, book.rigidbody.velocity);
		Assert.True(book.rigidbody.angularVelocity.z < 0);
		Assert.Equal("throw", Singleton<SoundManager>.Instance.roleSource.clip.name);
		Host.Run(8f);
		// Eight seconds later the book is put away inactive.
		Assert.False(book.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(200, 1f)]
	[InlineData(-50, 0f)]
	public void ThrowPowerIsClamped(float dx, float fill)
	{
		Level(1);
		// By the rows, a drag far right fills the meter to 1 and a drag left empties it, and speed
		// stays 20 times the fill.
		var book = Program.Throw(dx, 0);
		Assert.Equal(fill, Find<Shoot_3D>("Hero").powerSprite.fillAmount);
		Assert.Equal(20 * fill, book.rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void NoThrowOnceTheGameIsOver()
	{
		var game = Level(1);
		game.isGameOver = true;
		// With isGameOver set by hand the throw is refused: nothing is pooled and no book is
		// spent.
		Program.Throw(70, 40);
		Assert.Empty(Pooled());
		Assert.Equal("5/5", game.ItemNumberLabel.text);
	}

	[Fact]
	public void AmmoAndLosing()
	{
		var game = Level(1);
		// Five books; the sixth use fails and the label reads 0/5.
		for (int i = 0; i < 5; i++) Assert.True(game.UseWeapon());
		Assert.False(game.UseWeapon());
		Assert.Equal("0/5", game.ItemNumberLabel.text);
		Host.Run(2.9f);
		Assert.False(game.isGameOver);
		// With no books left the loss comes between 2.9 and 3.1 s later.
		Host.Run(0.2f);
		Assert.True(game.isGameOver);
		Assert.Equal("lose", Singleton<SoundManager>.Instance.systemSource.clip.name);
		Assert.True(game.loseSprite.activeSelf);
		Assert.False(game.winSprite.activeSelf || game.NextButton.activeSelf || game.gameSceneUI.gameObject.activeSelf);
		Host.Run(1.1f);
		// After 1.1 s more the game-over panel's tween has reached its end point.
		Near(game.GameOverTween.to, game.GameOverTween.transform.localPosition);
		var ads = Find<GoogleMobileADScript>("GoogleADMob");
		// Losing shows either the banner or an interstitial ad.
		Assert.True(ads.GetBanner().IsShowing || ads.interstitial.IsShowing);
	}

	[Fact]
	public void KillingEnemiesAndWinning()
	{
		var game = Level(6);
		var enemy = GameObject.Find("Enemy");
		enemy.transform.rotation = Quaternion.Euler(0, 0, 30);
		// Growing the third star from zero lets the test see it start small and reach full size.
		game.star3Scale.from = Vector3.zero;
		var book = Program.Throw(70, 40);
		Collide(book, enemy);
		// A frame passes so the deferred destroy of the enemy takes effect.
		Host.Frame(0.02f);

		Assert.True(enemy == null);
		Assert.False(book.gameObject.activeSelf);
		var dead = Pooled().Single(t => t.name == "EnemyDead(Clone)");
		// The corpse appears at (6, 1, 0) with the enemy's 30-degree turn, and its Head sits 0.5
		// up in that turned frame.
		Near(new Vector3(6, 1, 0), dead.position);
		Assert.Equal(30f, dead.rotation.eulerAngles.z, 3);
		Near(new Vector3(6, 1, 0) + Quaternion.Euler(0, 0, 30) * new Vector3(0, 0.5f, 0), dead.Find("Head").position);
		Assert.InRange(dead.rigidbody.velocity.x, 2, 14);
		Assert.InRange(dead.rigidbody.velocity.y, 5, 9);
		Near(new Vector3(6, 1, 0), Singleton<PSManager>.Instance.DamagePs.transform.position);
		Assert.True(Singleton<PSManager>.Instance.DamagePs.isPlaying);

		Assert.True(game.isGameOver && game.winSprite.activeSelf && game.NextButton.activeSelf);
		Assert.False(game.loseSprite.activeSelf);
		Assert.Equal("win", Singleton<SoundManager>.Instance.systemSource.clip.name);
		Assert.True(game.star3Scale.transform.localScale.x < 0.1f);
		Host.Run(1.1f);
		Near(Vector3.one, game.star3Scale.transform.localScale);
		Assert.True(MadLevelProfile.IsCompleted("Level 6"));
		// Winning saves the level as completed with all three star flags set.
		Assert.True(new[] { 1, 2, 3 }.All(i => MadLevelProfile.GetLevelBoolean("Level 6", "star_" + i)));
	}

	[Theory]
	[InlineData(7, 68f, 0, 2)]
	[InlineData(8, 0f, 4, 2)]
	[InlineData(9, 68f, 4, 1)]
	public void StarsForTimeAndBooksLeft(int number, float seconds, int booksUsed, int stars)
	{
		var game = Level(number);
		// By the rows, 68 s spent or 4 books used each cost one star, and both together cost two.
		Host.Run(seconds, 0.5f);
		for (int i = 0; i < booksUsed; i++) game.UseWeapon();
		// Kills the enemy directly, without a throw.
		game.createEnemyDead(GameObject.Find("Enemy").transform);
		Assert.True(MadLevelProfile.IsCompleted("Level " + number));
		Assert.Equal(stars, new[] { 1, 2, 3 }.Count(i => MadLevelProfile.GetLevelBoolean("Level " + number, "star_" + i)));
	}

	[Fact]
	public void WinningWaitsForEveryEnemy()
	{
		// setUp copies the enemy before the first frame, so the level starts with two and one kill
		// must not end it.
		var game = Level(10, () => Object.Instantiate(GameObject.Find("Enemy")));
		game.createEnemyDead(GameObject.Find("Enemy").transform);
		Assert.False(game.isGameOver);
		game.createEnemyDead(GameObject.Find("Enemy").transform);
		Assert.True(game.isGameOver);
	}

	static switchControl Switch(string name)
	{
		var sw = Make<switchControl>(name);
		sw.tag = "switch";
		sw.switchObjectAni = sw.gameObject.AddComponent<Animator>();
		return sw;
	}

	[Fact]
	public void BookHittingOtherThings()
	{
		Level(1);
		var effects = Singleton<PSManager>.Instance;
		var sound = Singleton<SoundManager>.Instance;
		var sw = Switch("Switch");
		sw.transform.position = new Vector3(2, 3, 0);
		var book = Program.Throw(70, 40);
		Collide(book, sw.gameObject);
		// The book hitting a switch opens it, plays the hit effect at the switch, plays pang and
		// puts the book away.
		Assert.Equal(switchStatus.open, sw.switch_status);
		Assert.True(effects.HitPS.isPlaying);
		Near(sw.transform.position, effects.HitPS.transform.position);
		Assert.Equal("pang", sound.systemSource.clip.name);
		Assert.False(book.gameObject.activeSelf);

		var ding = Make("Ding");
		ding.tag = "Ding";
		book = Program.Throw(70, 40);
		Collide(book, ding.gameObject);
		Assert.True(effects.DingPs.isPlaying);
		Assert.False(book.gameObject.activeSelf);

		book = Program.Throw(70, 40);
		// Clearing the clip shows the wall hit plays pang again; the book stays in play after a
		// wall.
		sound.systemSource.clip = null;
		Collide(book, Make("Wall").gameObject);
		Assert.Equal("pang", sound.systemSource.clip.name);
		Assert.True(book.gameObject.activeSelf);
	}

	static doorControl Door(switchControl sw, DoorType type)
	{
		var door = Make<doorControl>("Door");
		door.doorItems = new[] { Make("Item1"), Make("Item2") };
		door.speed = 5;
		door.openTime = 1;
		door.door_Type = type;
		door.sw = sw;
		sw.doors = new[] { door };
		return door;
	}

	[Fact]
	public void SwitchesAndDoors()
	{
		var timeSwitch = Switch("TimeSwitch");
		var timeDoor = Door(timeSwitch, DoorType.TimeDoor);
		var normalSwitch = Switch("NormalSwitch");
		var normalDoor = Door(normalSwitch, DoorType.normal);
		Host.Frame(0.02f);
		Assert.True(timeSwitch.OpenTheDoor());
		// Opening the time switch again while it is open returns false.
		Assert.False(timeSwitch.OpenTheDoor());
		Assert.True(timeSwitch.switchObjectAni.GetBool("open"));
		Assert.True(normalSwitch.OpenTheDoor());
		Host.Run(0.8f);
		foreach (var door in new[] { timeDoor, normalDoor })
		{
			Assert.Equal(DoorStatus.open, door.door_status);
			// Open doors squash their items to 0.07 in y.
			Assert.All(door.doorItems, t => Assert.Equal(0.07f, t.localScale.y));
		}
		Host.Run(1.5f);
		// By 2.3 s the time door has closed by itself, restoring the items' scale and the switch,
		// while the normal door stays open until CloseTheDoor.
		Assert.Equal(DoorStatus.close, timeDoor.door_status);
		Assert.All(timeDoor.doorItems, t => Near(Vector3.one, t.localScale));
		Assert.Equal(switchStatus.close, timeSwitch.switch_status);
		Assert.False(timeSwitch.switchObjectAni.GetBool("open"));
		Assert.Equal(DoorStatus.open, normalDoor.door_status);
		normalSwitch.CloseTheDoor();
		Host.Run(1);
		Assert.Equal(DoorStatus.close, normalDoor.door_status);
	}

	[Fact]
	public void BrokenPlatform()
	{
		var plat = Make<borkenPlat>("Plat");
		plat.boards = new[] { Make("Board1"), Make("Board2") };
		plat.PlatBody = plat.transform;
		plat.movePoints = new[] { Make("A"), Make("B") };
		plat.movePoints[1].position = new Vector3(10, 0, 0);
		plat.moveSpeed = 2;
		plat.CouldMove = true;
		var sw = Switch("Switch");
		sw.bPlat = plat;
		sw.OpenTheDoor();
		Host.Run(1);
		// The two boards fall open in opposite directions, 90 and -90 degrees.
		Assert.Equal(90f, plat.boards[0].localRotation.eulerAngles.z, 3);
		Assert.Equal(270f, plat.boards[1].localRotation.eulerAngles.z, 3);
		// At moveSpeed 2 the platform is 2 units along toward B after 1 s.
		Assert.Equal(2f, plat.transform.position.x, 1);
		sw.CloseTheDoor();
		Host.Frame(0.02f);
		Assert.Equal(0f, plat.boards[0].localRotation.eulerAngles.z, 3);
		// Closing lifts the boards back within one frame.
		Assert.Equal(DoorStatus.close, plat.borkenDoorStatus);
	}

	[Fact]
	public void MovingPlatform()
	{
		var plat = Make<PlatControl>("Plat");
		plat.PlatBody = Make("Body");
		plat.movePoints = new[] { Make("A"), Make("B"), Make("C") };
		plat.movePoints[1].position = new Vector3(2, 0, 0);
		plat.movePoints[2].position = new Vector3(2, 2, 0);
		plat.moveSpeed = 1;
		plat.CouldMove = true;
		Host.Run(1);
		// Speed 1 puts the body halfway along the 2 units from A to B after 1 s.
		Near(new Vector3(1, 0, 0), plat.PlatBody.position, 0.05f);
		Host.Run(2.6f);
		// Later it has climbed toward C at (2, 2), and later still it is back low.
		Assert.True(plat.PlatBody.position.y > 1.7f);
		Host.Run(1.6f);
		Assert.True(plat.PlatBody.position.y < 0.5f);
	}

	[Fact]
	public void Teleporter()
	{
		var remote = Make<RemoteControl>("Remote");
		remote.relatedRemote = Make("Other");
		remote.relatedRemote.position = new Vector3(5, 5, 0);
		remote.relatedEnd = Make("End");
		remote.relatedEnd.position = new Vector3(5, 8, 0);
		// A frame runs before the body enters the trigger.
		Host.Frame(0.02f);
		var body = Make<Rigidbody>("Body");
		body.velocity = new Vector3(3, -4, 0);
		remote.gameObject.SendMessage("OnTriggerEnter", body.gameObject.AddComponent<Collider>());
		Near(new Vector3(5, 5, 0), body.transform.position);
		// The body lands on Other at (5, 5); its speed of 5, from (3, -4), is kept but turned
		// toward End, straight up from Other.
		Near(new Vector3(0, 5, 0), body.velocity);
	}

	[Fact]
	public void RollingWheel()
	{
		var game = Level(1);
		var wheel = Make<WheelMove>("Wheel");
		var sw = Switch("Switch");
		Collide(wheel, sw.gameObject);
		Assert.Equal(switchStatus.open, sw.switch_status);
		var enemy = GameObject.Find("Enemy");
		Collide(wheel, enemy);
		Host.Frame(0.02f);
		Assert.True(enemy == null);
		// A wheel kills like a book: one corpse is pooled and level 1 is won.
		Assert.Single(Pooled(), t => t.name == "EnemyDead(Clone)");
		Assert.True(game.isGameOver && game.winSprite.activeSelf);
	}

	[Fact]
	public void ResultButtons()
	{
		MadLevel.LoadLevelByName("Level 19");
		var next = Make<ButtonEvent>("Next");
		next.isNextButton = true;
		next.Clicked();
		Assert.Equal("Level 20", MadLevel.currentLevelName);
		// From level 19, Next loads Level 20 and passes its number as the argument; from level 20
		// it returns to level select.
		Assert.Equal("20", MadLevel.arguments);
		next = Make<ButtonEvent>("Next");
		next.isNextButton = true;
		next.Clicked();
		Assert.Equal("LevelSelect", Application.loadedLevelName);

		MadLevel.LoadLevelByName("Level 3");
		var retry = Make<EventButton>("Retry");
		retry.Clicked();
		// Without isRetry the button's object stays; with it, the scene is left and the object is
		// gone.
		Assert.NotNull(GameObject.Find("Retry"));
		retry.isRetry = true;
		retry.Clicked();
		Assert.Null(GameObject.Find("Retry"));
		Make<ButtonEvent>("Retry").isRetryButton = true;
		Find<ButtonEvent>("Retry").Clicked();
		// Retry reloads the Game scene with the level number 3 as argument; Back goes to level
		// select.
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("3", MadLevel.arguments);
		Make<ButtonEvent>("Back").isBackButton = true;
		Find<ButtonEvent>("Back").Clicked();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void Ads()
	{
		var ads = Make<GoogleMobileADScript>("GoogleADMob");
		Make<CloseADS>("CloseADS");
		// The banner shows within 0.5 s and is hidden again by 0.7 s.
		Host.Run(0.5f);
		Assert.True(ads.GetBanner().IsShowing);
		Host.Run(0.2f);
		Assert.False(ads.GetBanner().IsShowing);

		// Reset mid-test clears the first scene before the level is loaded.
		Host.Reset();
		var game = Level(1);
		ads = Find<GoogleMobileADScript>("GoogleADMob");
		Assert.True(ads.GetBanner().IsShowing);
		Host.Run(0.65f);
		Assert.False(ads.GetBanner().IsShowing);
		game.PlayGameOver(false);
		Host.Run(0.9f);
		Assert.False(ads.GetBanner().IsShowing || ads.interstitial.IsShowing);
		Host.Run(0.2f);
		// After the loss nothing shows for 0.9 s, then by 1.1 s exactly one of the banner or the
		// interstitial.
		Assert.True(ads.GetBanner().IsShowing ^ ads.interstitial.IsShowing);
	}
}
