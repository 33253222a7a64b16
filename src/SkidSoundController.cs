/*
 * Plays a random clip from skidSoundList unless one is already playing, and Stop clears and halts
 * it. Awake destroys the object when sound effects are off.
 */
using UnityEngine;

public class SkidSoundController : MonoBehaviour {
	public AudioClip[] skidSoundList;
	void Awake () {	
		if (!GameManager.IsSoundFxActive())
		{
			Destroy(gameObject);
		}
	}

	public void Play()
	{
		if(GameManager.IsSoundFxActive() && !audio.isPlaying)
		{
			int index = Random.Range(0, skidSoundList.Length);
			audio.clip = skidSoundList[index];
			audio.Play();
		}
	}

	public void Stop()
	{
		if(GameManager.IsSoundFxActive())
		{
			audio.clip = null;
			audio.Stop();
		}
	}
}
