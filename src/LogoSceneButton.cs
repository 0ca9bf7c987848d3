/*
 * Acts on a logo-screen button by its type: play loads the LevelSelect scene, exit quits the
 * application, and the third opens a URL.
 */
using UnityEngine;

public class LogoSceneButton : MonoBehaviour {

	public enum LogoSceneButtonType
	{
		PlayButton,ExitButton,MoreGameButton
	}
	public LogoSceneButtonType buttonType;

	public void Clicked()
	{
		switch(buttonType)
		{
		case LogoSceneButtonType.PlayButton:
			Application.LoadLevel("LevelSelect");
			break;
		case LogoSceneButtonType.ExitButton:
			Application.Quit();
			break;
		case LogoSceneButtonType.MoreGameButton:
			Application.OpenURL (string.Empty);
			break;
		}
	}
}
