/*
 * Enlarges the button slightly while it is pressed and restores unit scale on release.
 */
using UnityEngine;

public class NGUI_ButtonScaleAni :MonoBehaviour{
	public void buttonPress()
	{
		transform.localScale=new Vector3(1.02f,1.02f,1.0f);
	}

	public void buttonRelease()
	{
		transform.localScale=Vector3.one;
	}
}
