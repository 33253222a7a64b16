/*
 * Plays a random friction clip unless one is already sounding, so repeated Play calls keep a
 * single clip going; Stop silences it and clears the clip so the next Play picks again.
 */
using UnityEngine;

public class FrictionSoundController : MonoBehaviour {

	public AudioClip[] frictionSoundList;
	
	int playingSound;
	
	void Awake () {
		if(!GameManager.IsSoundFxActive()) {
			Destroy(gameObject);
		}
	}
	
	public void Play() {
		if(GameManager.IsSoundFxActive() && !audio.isPlaying) {
			
			playingSound = UnityEngine.Random.Range(0, frictionSoundList.Length);
			
			audio.clip = frictionSoundList[playingSound];
			audio.Play();
		}
	}
	
	public void Stop() {
		if(GameManager.IsSoundFxActive()) {
			audio.Stop();
			audio.clip = null;
		}
	}
}
