/*
 * Keeps the first instance alive across scene loads and destroys every later copy.
 */
using UnityEngine;

public class Keep : MonoBehaviour {

	private static bool created = false;
	public string musicName;
	
	void Awake ()
	{
		if (!created) {
			DontDestroyOnLoad(this.gameObject);
			created = true;
		} else {
			Destroy(this.gameObject);
		}
	}
}
