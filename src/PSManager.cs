/*
 * Shows pickup, hit, damage and ding effects by moving the single particle system for that kind to
 * the given position and playing it.
 */
using UnityEngine;

public class PSManager :Singleton<PSManager>
{
	public ParticleSystem OKGetPS;
	public ParticleSystem HitPS;
	public ParticleSystem DamagePs;
	public ParticleSystem DingPs;

	public void showGetPS(Vector3 pos)
	{
		OKGetPS.transform.position=pos;
		OKGetPS.Play();
	}

	public void showHitPS(Vector3 pos)
	{
		HitPS.transform.position=pos;
		HitPS.Play();
	}

	public void showDamagePs(Vector3 pos)
	{
		DamagePs.transform.position=pos;
		DamagePs.Play();
	}

	public void showDingPs(Vector3 pos)
	{
		DingPs.transform.position=pos;
		DingPs.Play();
	}
}
