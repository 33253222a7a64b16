/*
 * On Awake, plays the attached audio if music is on and it is silent; otherwise mutes it.
 */
using UnityEngine;

public class MusicStarter : MonoBehaviour {
	void Awake() {
		if (GameManager.IsMusicActive()) {
			if (!audio.isPlaying) {
				audio.Play();
			}
		}
		else {
			audio.mute = true;
		}
	}
}
