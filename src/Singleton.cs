/*
 * Gives a static Instance that finds the scene's T on first use, logs an error and returns null
 * when none exists, and is cleared in OnDestroy so the next access searches again.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	protected static T instance;
	
	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					Debug.LogError ("An instance of " + typeof(T) + 
						" is needed in the scene, but there is none.");
				}
			}
			return instance;
		}
	}

	void OnDestroy() {
		instance = null;
	}
}
