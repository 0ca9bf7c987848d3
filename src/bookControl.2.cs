/*
 * A pooled thrown projectile. It returns itself to PlayerPool after aliveTime seconds, or when it
 * hits an enemy (killed through GameManager), a switch (opened) or a Ding object. Any other hit
 * only plays the impact sound, and the projectile keeps moving.
 */
using UnityEngine;
using PathologicalGames;

public enum bulletType
{
	bookBullet,DestroyBullet
}

public class bookControl : MonoBehaviour 
{
	private float alivePadding;
	public float aliveTime=8.0f;
	void Start()
	{
	}

	public void Recycle()
	{
		// Resetting the timer before despawning gives a respawned instance its full aliveTime.
		alivePadding=0;
		PoolManager.Pools["PlayerPool"].Despawn(transform);
	}

	// Update is called once per frame
	void Update()
	{
		alivePadding+=Time.deltaTime;
		if(alivePadding>=aliveTime)
		{
			Recycle();
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag=="Enemy")
		{
			// createEnemyDead can still read the enemy's pose because Destroy only takes effect at
			// the end of the frame.
			Singleton<GameManager>.Instance.createEnemyDead(collision.transform);
			Destroy(collision.gameObject);
			Singleton<PSManager>.Instance.showDamagePs(collision.transform.position);
			PoolManager.Pools["PlayerPool"].Despawn(transform);
		}
		else if(collision.gameObject.tag=="switch")
		{
			Singleton<SoundManager>.Instance.PlayPangSound();
			collision.gameObject.GetComponent<switchControl>().OpenTheDoor();
			Singleton<PSManager>.Instance.showHitPS(collision.transform.position);
			PoolManager.Pools["PlayerPool"].Despawn(transform);
		}
		else if(collision.gameObject.tag=="Ding")
		{
			Singleton<SoundManager>.Instance.PlayPangSound();
			Singleton<PSManager>.Instance.showDingPs(collision.transform.position);
			PoolManager.Pools["PlayerPool"].Despawn(transform);
		}
		else
		{
			Singleton<SoundManager>.Instance.PlayPangSound();
		}
	}
}
