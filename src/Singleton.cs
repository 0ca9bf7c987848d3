/*
 * Gives lazy access to one component of type T. Instance returns the cached one, else any found in
 * the scene, else adds T to a GameObject named after the type, creating that object if none
 * exists.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Component 
{
	private static T _instance;	
	public static T Instance 
	{
		get 
		{
			if(_instance == null) 
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if(_instance == null) 
				{
					string instanceName=typeof(T).ToString();
					GameObject instanceGO = GameObject.Find(instanceName);
					if(instanceGO == null)
					{
						instanceGO = new GameObject();
						instanceGO.name = instanceName;
					}
					_instance = instanceGO.AddComponent<T>();
				}
			}
			return _instance;
		}
	}

	public virtual void OnApplicationQuit()
	{
		// Clearing the cache on quit stops Instance returning a destroyed object.
		_instance=null;
	}

	/// <summary>
	/// Parents this object under the named object, creating it if it is absent; a null name does
	/// nothing.
	/// </summary>
	protected void SetParent(string parentGOName)
	{
		if(parentGOName != null) 
		{
			GameObject parentGO = GameObject.Find(parentGOName);
			
			if(parentGO == null)
			{
				parentGO = new GameObject();
				parentGO.name = parentGOName;
			}
			transform.parent = parentGO.transform;
		}
	}
}
