/*
 * Plays the hero's throw animation by setting the isShoot trigger on its Animator.
 */
using UnityEngine;

public class HeroControl:Singleton<HeroControl>
{
	Animator _ani;
	// Use this for initialization
	void Start ()
	{
		_ani=GetComponent<Animator>();
	}

	public void PlayThrowAni()
	{
		_ani.SetTrigger("isShoot");
	}
}
