/*
 * Runs one level's round: it tracks the shots left for the current weapon, counts kills against
 * the number of Enemy-tagged objects present at start, and times the round. It ends the round as a
 * win or a loss with a sound, a result panel, an ad after one second and, on a win, stars saved to
 * the level profile. Shooters call UseWeapon before each throw. Hit handlers call createEnemyDead,
 * which counts the kill and spawns a pooled body that copies the enemy's pose.
 */
using UnityEngine;
using PathologicalGames;

public class GameManager:Singleton<GameManager>
{
	public UILabel ItemNumberLabel;
	public int[] itemNumbers;
	private int[] currentItemNumbers;
	private int currentWeapon;
	private int org_number;

	public TweenPosition GameOverTween;
	public UIPanel gameSceneUI;
	public GameObject winSprite;
	public GameObject loseSprite;

	public GameObject NextButton;

	private int LevelEnemyNumber;
	public Transform enemyDeadObject;

	private Transform enemyPadding;

	private int KilledEnemyNumber;

	public bool isGameOver;

	public TweenPosition star1Pos;
	public TweenScale star1Scale;

	public TweenPosition star2Pos;
	public TweenScale star2Scale;

	public TweenPosition star3Pos;
	public TweenScale star3Scale;

	private float timer;
	private int starNumber;

	private GoogleMobileADScript GoogleADMob;

	void Start()
	{
		timer=0.0f;
		isGameOver=false;

		// Copying the counts leaves itemNumbers untouched, so it keeps each weapon's maximum for
		// the label's denominator.
		currentItemNumbers=new int[itemNumbers.Length];
		for(int i=0;i<itemNumbers.Length;i++)
		{
			currentItemNumbers[i]=itemNumbers[i];
		}
		// Levels are numbered from 1, so level 1 uses weapon index 0; this relies on LevelManager
		// having parsed currentLv in its Awake.
		currentWeapon=Singleton<LevelManager>.Instance.currentLv-1;
		// The starting count is kept for the ammunition star rule in calStar.
		org_number=currentItemNumbers[currentWeapon];
		ItemNumberLabel.text=currentItemNumbers[currentWeapon]+"/"+currentItemNumbers[currentWeapon];

		// Enemies are counted once here, so any that appear later are not part of the win
		// threshold.
		LevelEnemyNumber=GameObject.FindGameObjectsWithTag("Enemy").Length;
		GoogleADMob=GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();

		// showads shows the banner or an interstitial again at game over.
		Invoke("hideads",0.6f);
	}

	void hideads()
	{
		GoogleADMob.GetBanner().Hide();
	}

	void Update()
	{
		// The timer stops once the game ends, so calStar sees the length of the round.
		if(!isGameOver)
		{
			timer+=Time.deltaTime;
		}
	}

	/// <summary>
	/// Star one is always awarded and the level marked complete; 2 adds star two, 3 adds stars two
	/// and three, and any other value awards star one only.
	/// </summary>
	public void showStars(int starNumber)
	{
		MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName,true);
		MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_1",true);
		star1Pos.Play();
		star1Scale.Play();
		switch(starNumber)
		{
		case 2:star2Pos.Play();
				star2Scale.Play();
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
				break;
		case 3:star2Pos.Play();
				star2Scale.Play();
				star3Pos.Play();
				star3Scale.Play();
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_2",true);
			MadLevelManager.MadLevelProfile.SetLevelBoolean(MadLevelManager.MadLevel.currentLevelName,"star_3",true);
				break;
		}
	}

	/// <summary>
	/// Switches weapons without a bounds check; the label shows the shots left over that weapon's
	/// maximum.
	/// </summary>
	public void ChangeItemBullet(int bulletID)
	{
		currentWeapon=bulletID;
		ItemNumberLabel.text=currentItemNumbers[bulletID]+"/"+itemNumbers[bulletID];
	}

	/// <summary>
	/// Starts at one star, adds one for finishing within 67 seconds and one for keeping more than
	/// 20% of the starting shots: with 10 shots, 3 left beats 2.0 and earns the star, while 2 left
	/// does not.
	/// </summary>
	public void calStar()
	{
		starNumber=1;
		if(timer<=67.0f)
			starNumber++;
		if(currentItemNumbers[currentWeapon]>(org_number*0.2f))
			starNumber++;
	}

	void showads()
	{
		// Random.Range with ints excludes the maximum, so it gives 0 to 9 and about 2 in 10 game
		// overs show an interstitial.
		int value=UnityEngine.Random.Range(0,10);
		if(value<2)
			GoogleADMob.ShowInterstitial();
		else
		GoogleADMob.GetBanner().Show();
	}

	/// <summary>
	/// The isGameOver guard lets only the first end call act, so a loss queued by UseWeapon does
	/// nothing after a win.
	/// </summary>
	public void PlayGameOver(bool isWin)
	{
		if(!isGameOver)
		{
			isGameOver=true;
			GameOverTween.Play();
			gameSceneUI.gameObject.SetActive(false);

			Invoke("showads",1.0f);

			if(isWin)
			{
				Singleton<SoundManager>.Instance.PlayWinSound();
				// calStar must run first because it fills the starNumber field that is passed to
				// showStars.
				calStar();
				showStars(starNumber);
				winSprite.SetActive(true);
				loseSprite.SetActive(false);

				NextButton.SetActive(true);
			}
			else
			{
				Singleton<SoundManager>.Instance.PlayloseSound();

				winSprite.SetActive(false);
				loseSprite.SetActive(true);

				NextButton.SetActive(false);

			}
		}
	}

	/// <summary>
	/// This is the loss path that UseWeapon schedules; it is held back by the same isGameOver
	/// guard.
	/// </summary>
	public void PlayGameOverFalse()
	{
		if(!isGameOver)
		{
			Singleton<SoundManager>.Instance.PlayloseSound();
			isGameOver=true;
			GameOverTween.Play();
			gameSceneUI.gameObject.SetActive(false);

			Invoke("showads",1.0f);

				winSprite.SetActive(false);
				loseSprite.SetActive(true);

				NextButton.SetActive(false);
		}
	}

	/// <summary>
	/// Returns false without spending when the weapon is empty; spending the last shot schedules a
	/// loss three seconds later, which a win reached before then cancels through the guard.
	/// </summary>
	public bool UseWeapon()
	{
		if(currentItemNumbers[currentWeapon]<=0)
		{
			return false;
		}
		currentItemNumbers[currentWeapon]--;
		ItemNumberLabel.text=currentItemNumbers[currentWeapon]+"/"+itemNumbers[currentWeapon];
		if(currentItemNumbers[currentWeapon]<=0)
		{
			Invoke("PlayGameOverFalse",3.0f);
		}

		return true;
	}

	public void addKilledEnemy()
	{
		KilledEnemyNumber++;
		// The >= test means extra kill reports past the level count still reach the same guarded
		// win.
		if(KilledEnemyNumber>=LevelEnemyNumber)
		{
			PlayGameOver(true);
		}
	}

	public void createEnemyDead(Transform src)
	{
		addKilledEnemy();
		// The kill is counted first, then the body is spawned from the PlayerPool pool and posed
		// like src.
		enemyPadding=PoolManager.Pools["PlayerPool"].Spawn(enemyDeadObject);
		CopytransformsRecurse(src,enemyPadding.gameObject);
	}

	/// <summary>
	/// Copies position, rotation and scale, gives any rigidbody a random sideways and upward push
	/// and spin, and recurses into each child of dst that has a same-named child in src; unmatched
	/// children keep their pose.
	/// </summary>
	public void CopytransformsRecurse(Transform src,GameObject dst)
	{
		dst.transform.position=src.position;
		dst.transform.rotation=src.rotation;
		dst.transform.localScale=src.localScale;

		if(dst.rigidbody)
		{
			// Int Random.Range excludes the maximum: x speed is 2 to 14, y speed 5 to 9, and
			// torque 40 to 59.
			dst.rigidbody.velocity=new Vector3(UnityEngine.Random.Range(2,15),UnityEngine.Random.Range(5,10),0);
			dst.rigidbody.AddTorque(new Vector3(0,0,UnityEngine.Random.Range(40,60)));

		}

		foreach(Transform child in dst.transform)
		{
			Transform curSrc=src.Find(child.name);
			if(curSrc)
			{
				CopytransformsRecurse(curSrc,child.gameObject);
			}
		}


	}
}
