/*
 * setHappy shows the book item once and returns true only on the first call.
 */
using UnityEngine;

public class enemyControl:MonoBehaviour
{
	Animator _ani;
	public GameObject bookItem;
	private bool isHappy;
	void Start()
	{
		_ani=GetComponent<Animator>();
	}

	public bool setHappy()
	{
		if(isHappy)
			return false;
		bookItem.SetActive(true);
		isHappy=true;
		return true;
	}
}
