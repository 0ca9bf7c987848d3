/*
 * After PlayStarAni, fills the UISprite from zero at a tenth of moveSpeed per second and stops
 * once it is full.
 */
using UnityEngine;

public class starAni : MonoBehaviour {

	private bool isPlayAni;
	private UISprite star;
	private float movepadding;
	public float moveSpeed;
	void Start () 
	{
		star=transform.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isPlayAni)
		{
			movepadding+=Time.deltaTime*moveSpeed*0.1f;
			star.fillAmount=movepadding;
			if(star.fillAmount>=1.0f)
			{
				isPlayAni=false;
			}
		}
	}

	public void PlayStarAni()
	{
		isPlayAni=true;
	}
}
