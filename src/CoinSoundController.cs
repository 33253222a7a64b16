/*
 * Plays one coin clip per frame as coins are added and plays them back in reverse on flush,
 * stepping a shared index up toward totalCoin and then down to zero.
 */
using UnityEngine;

public class CoinSoundController : MonoBehaviour {

	public AudioClip[] sounds;
	private int totalCoin = 0;
	private int index = 0;
	private float flushingStep = 0.05f;
	
	private bool isFlushing = false;
	public WomanVocalsResources womenVocalsResources;
	private float lastFlushingTime;
	private bool isWomanCollected = false;

	void Update () {
		if(isFlushing) {
			// Flush steps are at least flushingStep apart: after three coins the flush plays
			// sounds[2], sounds[1], sounds[0] about 0.05 s apart.
			if(index > 0 &&  ( Time.time - lastFlushingTime > flushingStep)) {
				if(GameManager.IsSoundFxActive())
				{
					audio.clip = sounds[index-1];
					audio.Play();
				}
				index--;
				lastFlushingTime = Time.time;
			}
		}
		else {
			// Each coin played here also moves index up by one, so sounds must hold at least as
			// many clips as coins can be added before a flush.
			if(index < totalCoin) {
				if(GameManager.IsSoundFxActive())
				{
					audio.clip = sounds[index];
					audio.Play();
				}
				index++;
				if(GameManager.IsVocalsActive()) {
					womenVocalsResources.Play(isWomanCollected);
					isWomanCollected = false;
				}
			}
		}
	}

	public void AddCoinSound(bool isWomen) {
		isFlushing = false;
		totalCoin++;
		if(!audio.isPlaying) {
			// The woman flag is kept only if no clip is playing; Update passes it to the vocals
			// once and then clears it.
			isWomanCollected = isWomen;
		}
	}
	
	public void FlushCoinSound() {
		lastFlushingTime = Time.time;
		isFlushing = true;
		totalCoin = 0;
	}

	public void WasteCoins() {
		isFlushing = false;
		index = 0;
		totalCoin = 0;
	}
}
