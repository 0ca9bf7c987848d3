/*
 * Exercises small gameplay components through the GameTest helpers: particle effects and sound
 * routing, per-frame motions driven by simulated time, an object kept across a scene load, and a
 * manager singleton created on demand. Each test builds its objects with Make, advances time with
 * Host.Run or Host.Frame, then checks transforms, playing flags or which component instance is
 * returned.
 */
using System;
using UnityEngine;
using Xunit;

public class MotionTests : GameTest
{
	[Fact]
	public void EffectsAndSound()
	{
		var effects = Make<PSManager>("PSManager");
		// The systems are assigned into the PSManager fields inside the array initializer, so
		// systems[i] and shows[i] line up by index; calling show i must move system i to (i, 1, 0)
		// and start it.
		var systems = new[] { effects.OKGetPS = Make<ParticleSystem>("Get"), effects.HitPS = Make<ParticleSystem>("Hit"), effects.DamagePs = Make<ParticleSystem>("Damage"), effects.DingPs = Make<ParticleSystem>("Ding") };
		var shows = new Action<Vector3>[] { effects.showGetPS, effects.showHitPS, effects.showDamagePs, effects.showDingPs };
		for (int i = 0; i < 4; i++)
		{
			shows[i](new Vector3(i, 1, 0));
			Near(new Vector3(i, 1, 0), systems[i].transform.position);
			Assert.True(systems[i].isPlaying);
		}

		var sound = Make<SoundManager>("SoundManager");
		sound.systemSource = Make<AudioSource>("System");
		sound.roleSource = Make<AudioSource>("Role");
		// Each clip gets its own name so the assertion below can tell which clip was loaded into a
		// source.
		Func<string, AudioClip> clip = name => new AudioClip { name = name };
		sound.deadClips = new[] { clip("dead") };
		sound.winClip = clip("win");
		sound.loseClip = clip("lose");
		sound.pangClip = clip("pang");
		sound.throwClip = clip("throw");
		sound.starGetClip = clip("star");
		var plays = new Action[] { sound.PlayWinSound, sound.PlayloseSound, sound.PlayPangSound, sound.PlayDeadSound, sound.PlayThrowSound, sound.PlayGetStarSound };
		var expected = new[] { "win", "lose", "pang", "dead", "throw", "star" };
		for (int i = 0; i < plays.Length; i++)
		{
			plays[i]();
			// The first three sounds (win, lose, pang) are expected on systemSource and the last
			// three on roleSource; deadClips holds one clip, so "dead" is the only clip
			// PlayDeadSound can pick.
			var source = i < 3 ? sound.systemSource : sound.roleSource;
			Assert.Equal(expected[i], source.clip.name);
			Assert.True(source.isPlaying);
		}
	}

	[Fact]
	public void SmallMotions()
	{
		var spin = Make<RotateSelf>("Spin");
		spin.speed = 90;
		Host.Run(1);
		// 270 is -90 in Unity's 0 to 360 euler range, so one second at speed 90 is expected to
		// turn the object by -90 degrees about z.
		Assert.Equal(270f, spin.transform.rotation.eulerAngles.z, 1);

		var pulse = Make<TextTweenScale>("Pulse");
		pulse.speed = 5;
		pulse.targetScale = new Vector3(0.8f, 0.8f, 0.8f);
		float low = 1;
		bool back = false;
		// 300 frames of 0.02 s cover 6 s; low tracks the smallest x scale seen, and back becomes
		// true once the scale has dipped under 0.85 and later risen above 0.9, so the pulse must
		// swing back rather than settle, while low > 0.8 shows it never reaches the 0.8 target.
		for (int i = 0; i < 300; i++)
		{
			Host.Frame(0.02f);
			low = Mathf.Min(low, pulse.transform.localScale.x);
			back |= low < 0.85f && pulse.transform.localScale.x > 0.9f;
		}
		Assert.True(back && low > 0.8f);

		var star = Make<UISprite>("Star");
		star.fillAmount = 0;
		var ani = star.gameObject.AddComponent<starAni>();
		ani.moveSpeed = 10;
		// Before PlayStarAni the fill must stay at 0 however much time passes; after it, 1.1 s
		// must fill to at least 1, and the extra 0.5 s checks that the fill has stopped changing.
		Host.Run(0.5f);
		Assert.Equal(0f, star.fillAmount);
		ani.PlayStarAni();
		Host.Run(1.1f);
		float full = star.fillAmount;
		Host.Run(0.5f);
		Assert.True(full >= 1 && star.fillAmount == full);

		var button = Make<NGUI_ButtonScaleAni>("Button");
		button.buttonPress();
		// Pressing scales x and y to 1.02 while z stays 1; releasing returns to unit scale.
		Near(new Vector3(1.02f, 1.02f, 1), button.transform.localScale);
		button.buttonRelease();
		Near(Vector3.one, button.transform.localScale);
	}

	[Fact]
	public void KeepingMusicAcrossScenes()
	{
		// The second Keep must be gone after one frame while the first survives loading "Game";
		// the DesignItem sets isInited only once a frame runs and does not survive the load.
		var music = Make<Keep>("Music");
		var again = Make<Keep>("Music2");
		var item = Make<DesignItem>("Item");
		Assert.False(item.isInited);
		Host.Frame(0.02f);
		Assert.True(item.isInited);
		Assert.True(again == null);
		Application.LoadLevel("Game");
		Assert.True(music != null && item == null);
	}

	[Fact]
	public void ManagersOnDemand()
	{
		var sound = Make<SoundManager>("Sounds");
		Assert.Same(sound, Singleton<SoundManager>.Instance);
		// After Host.Reset the earlier instance no longer counts, so Instance must create a new
		// SoundManager on a GameObject named "SoundManager" that GameObject.Find can locate.
		Host.Reset();
		var made = Singleton<SoundManager>.Instance;
		Assert.True(made != sound);
		Assert.Same(made, GameObject.Find("SoundManager").GetComponent<SoundManager>());
	}
}
