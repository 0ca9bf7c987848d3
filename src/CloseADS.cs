/*
 * Hides the ad banner 0.6 seconds after start, using the component on the object named
 * "GoogleADMob".
 */
using UnityEngine;

public class CloseADS : MonoBehaviour {

    GoogleMobileADScript GoogleADMob;
	// Use this for initialization
	void Start () {
        GoogleADMob = GameObject.Find("GoogleADMob").GetComponent<GoogleMobileADScript>();
        Invoke("hideads", 0.6f);
	}

    void hideads()
    {
        GoogleADMob.GetBanner().Hide();
    }
}
