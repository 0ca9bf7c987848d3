/*
 * Sets isInited to true on its first Update and does nothing after that.
 */
using UnityEngine;

public class DesignItem : MonoBehaviour {

    public bool isInited;
    public switchControl switchItem;

    void Update()
	{
        if (!isInited)
        {
            isInited =true;
        }
    }
}
