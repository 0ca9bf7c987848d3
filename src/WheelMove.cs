/*
 * Kills Enemy-tagged objects it hits through GameManager and shows a damage effect; it also opens
 * switch-tagged objects and shows a hit effect.
 */
using UnityEngine;

public class WheelMove:MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag=="Enemy")
		{
			Singleton<GameManager>.Instance.createEnemyDead(collision.transform);
			Destroy(collision.gameObject);
			Singleton<PSManager>.Instance.showDamagePs(collision.transform.position);
		}
		
		if(collision.gameObject.tag=="switch")
		{
			collision.gameObject.GetComponent<switchControl>().OpenTheDoor();
			Singleton<PSManager>.Instance.showHitPS(collision.transform.position);
		}
	}
}
