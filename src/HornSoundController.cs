/*
 * Sorts child AudioSources into car horns (names starting with "Car") and otobus horns, then plays
 * a random one of the requested kind from a static Play.
 */
using UnityEngine;

public class HornSoundController : MonoBehaviour {
	static AudioSource[] carHorn;
	static AudioSource[] otobusHorn;
	void Awake () {
		if(!GameManager.IsSoundFxActive()) {
			Destroy(gameObject);
		}
	}
	void OnEnable() {
		AudioSource[] items = GetComponentsInChildren<AudioSource>();
		// Sized for at most three Car sources and two others among the children; the static arrays
		// hold whichever instance was enabled last.
		carHorn = new AudioSource[3];
		otobusHorn = new AudioSource[2];
		int car = 0;
		int otobus = 0;
		for (int i = 0; i < items.Length; i++) {
			if(items[i].name.StartsWith("Car")) {
				carHorn[car++] = items[i];
			}
			else {
				otobusHorn[otobus++] = items[i];
			}
		}
	}
	public static void Play(bool isOtobus) {
		if(GameManager.IsSoundFxActive()) {
			if(isOtobus) {
				otobusHorn[UnityEngine.Random.Range(0,otobusHorn.Length)].Play();
			}
			else {
				carHorn[UnityEngine.Random.Range(0,carHorn.Length)].Play();
			}
		}
	}
}
