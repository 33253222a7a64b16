/*
 * Plays one random child AudioSource through the static Play method. OnEnable refreshes the shared
 * list, and Awake destroys the object when sound effects are off.
 */
using UnityEngine;

public class KukaSoundController : MonoBehaviour {
	private static AudioSource[] kukaSoundList;
	void Awake () {	
		if (!GameManager.IsSoundFxActive())
		{
			Destroy(gameObject);
		}
	}

	void OnEnable()
	{
		kukaSoundList = GetComponentsInChildren<AudioSource>();
	}

	public static void Play()
	{
		if(GameManager.IsSoundFxActive())
		{
			kukaSoundList[Random.Range(0,kukaSoundList.Length)].Play();
		}
	}
}
