/*
 * Plays a random clip from emptyNosSoundList, ignores calls while one is still playing, and
 * destroys itself in Awake when sound effects are off.
 */
using UnityEngine;

public class EmptyNosSound : MonoBehaviour {

	public AudioClip[] emptyNosSoundList;
	void Awake () {
		if(!GameManager.IsSoundFxActive()) {
			Destroy(gameObject);
		}
	}

	public void Play() {
		if(GameManager.IsSoundFxActive() && !audio.isPlaying) {

			audio.clip = emptyNosSoundList[UnityEngine.Random.Range(0, emptyNosSoundList.Length)];
			audio.Play();
		}
	}
}
