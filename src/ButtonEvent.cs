/*
 * Turns a button click into a scene load: reload the current scene, return to "LevelSelect", or go
 * to the next level.
 */
using UnityEngine;
using MadLevelManager;

public class ButtonEvent : MonoBehaviour {

    public bool isBackButton;
    public bool isRetryButton;
    public bool isNextButton;
    // Use this for initialization
    void Start () {
	
	}
	
	public void Clicked () {
        // Each flag is tested on its own, so a button with several flags set asks for several
        // loads in one click.
        if (isRetryButton)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        if (isBackButton)
        {
            MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
        }

        if (isNextButton)
        {
            if (MadLevelManager.MadLevel.HasNext(MadLevel.Type.Level))
            {
                MadLevelManager.MadLevel.LoadNext(MadLevel.Type.Level);
            }
            else
            {
                MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
            }
        }
	}
}
