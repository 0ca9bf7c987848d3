/*
 * Plays sound effects through two sources: win, lose and impact clips on systemSource, and death,
 * throw and star clips on roleSource. Each call replaces the clip that source was playing.
 */
using UnityEngine;

public class SoundManager:Singleton<SoundManager>
{
	public AudioClip[] deadClips;
	public AudioClip pangClip;
	public AudioClip winClip;
	public AudioClip loseClip;
	public AudioClip starGetClip;
	public AudioClip throwClip;
	public AudioSource systemSource;
	public AudioSource roleSource;

	public void PlayDeadSound()
	{
		// Int Random.Range excludes the maximum, so any clip can be picked; an empty deadClips
		// array throws.
		roleSource.clip=deadClips[Random.Range(0,deadClips.Length)];
		roleSource.Play();
	}

	public void PlayWinSound()
	{
		systemSource.clip=winClip;
		systemSource.Play();
	}

	public void PlayloseSound()
	{
		systemSource.clip=loseClip;
		systemSource.Play();
	}

	public void PlayThrowSound()
	{
		roleSource.clip=throwClip;
		roleSource.Play();
	}
	
	public void PlayPangSound()
	{
		systemSource.clip=pangClip;
		systemSource.Play();
	}

	public void PlayGetStarSound()
	{
		roleSource.clip=starGetClip;
		roleSource.Play();
	}
}
