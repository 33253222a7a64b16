/*
 * Plays driver vocals: near-miss clips in a pre-shuffled cycle that never cuts off a playing clip,
 * and random crash clips that replace whatever is playing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DolmuscuSound : MonoBehaviour {
	public AudioClip[] nearMissVocals;
	public AudioClip[] crashVocals;

	private System.Random _random = new System.Random();
	
	/// <summary>
	/// Returns a shuffle holding each clip three times, built by pairing every copy with a random
	/// key and sorting on that key; two clips give six entries.
	/// </summary>
	private AudioClip[] RandomizeAudioClips(AudioClip[] audioArray) {
		List<KeyValuePair<int, AudioClip>> list = new List<KeyValuePair<int, AudioClip>>();
		foreach (AudioClip a in audioArray) {
			list.Add(new KeyValuePair<int,AudioClip>(_random.Next(), a));
			list.Add(new KeyValuePair<int,AudioClip>(_random.Next(), a));
			list.Add(new KeyValuePair<int,AudioClip>(_random.Next(), a));
		}
		list.Sort(delegate(KeyValuePair<int, AudioClip> x,KeyValuePair<int, AudioClip> y){ return x.Key.CompareTo(y.Key); });
		AudioClip[] newAudioArray = new AudioClip[audioArray.Length*3];
		int index = 0;
		foreach (var item in list)
		{
			newAudioArray[index] = item.Value;
			index++;
		}
		return newAudioArray;
	}
	private int nearMissVocalIndex = 0;
	void Awake() {
		if(!GameManager.IsVocalsActive()) {
			Destroy(gameObject);
		}
		else {

			// Shuffled once here, so the near-miss cycle order stays fixed for this object's life.
			nearMissVocals = RandomizeAudioClips(nearMissVocals);
		}
	}
	
	public void Play(bool isCrashed) {
		if(GameManager.IsVocalsActive()) {
			if(!isCrashed) {
				if(!audio.isPlaying) {
					audio.clip = nearMissVocals[nearMissVocalIndex];
					nearMissVocalIndex = (nearMissVocalIndex + 1) % nearMissVocals.Length;
					audio.Play();
				}
			}
			else {
				if(!audio.isPlaying) {
					audio.clip = crashVocals[UnityEngine.Random.Range(0, crashVocals.Length)];
					audio.Play();
				}
				else {
					// A crash interrupts any current vocal, near-miss or crash, with a fresh
					// random crash clip.
					audio.Stop();
					audio.clip = crashVocals[UnityEngine.Random.Range(0, crashVocals.Length)];
					audio.Play();
				}
			}
		}
	}
}
