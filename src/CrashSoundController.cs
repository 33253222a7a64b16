/*
 * Keeps the child AudioSources in a static list and plays them round-robin, so a new crash can
 * start while an earlier one still sounds; with three sources, Play uses 0, 1, 2, 0.
 */
using UnityEngine;

public class CrashSoundController : MonoBehaviour {

	static AudioSource[] crashSoundList = null;
	private static int id = 0;
	void Awake () {
		if(!GameManager.IsSoundFxActive()) {
			Destroy(gameObject);
		}
	}
	void OnEnable () {
		crashSoundList = GetComponentsInChildren<AudioSource>();
	}
	public static void Play() {
		if(GameManager.IsSoundFxActive()) {
			crashSoundList[id++].Play();
			id %= crashSoundList.Length;
		}
	}
}
