/*
 * Reloads the current scene on click when isRetry is set.
 */
using UnityEngine;

public class EventButton : MonoBehaviour {

    public bool isRetry;

    public void Clicked () 
	{
        if (isRetry)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
	}
}
