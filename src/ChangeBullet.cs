/*
 * Converts the chosen bullet type to an index once in Start and passes it to GameManager on each
 * click.
 */
using UnityEngine;

public class ChangeBullet : MonoBehaviour {

	public bulletType BulletType;
    /// <summary>
    /// Stays 0 for any other enum value.
    /// </summary>
    private int bt;
	// Use this for initialization
	void Start () 
	{
		if (BulletType ==bulletType.bookBullet)
        {
            bt = 0;
        }

        if (BulletType == bulletType.DestroyBullet)
        {
            bt = 1;
        }
	}
	
	public void Clicked () 
	{
	    Singleton<GameManager>.Instance.ChangeItemBullet(bt);
	}
}
