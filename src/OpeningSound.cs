/*
 * Plays the attached AudioSource once on Awake, only when sound effects are on.
 */
using UnityEngine;

public class OpeningSound : MonoBehaviour {

	void Awake () {
		if(GameManager.IsSoundFxActive()) {
			GetComponent<AudioSource>().Play();
		}
	}
}
