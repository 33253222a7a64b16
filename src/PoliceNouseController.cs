/*
 * Plays the attached audio on enable. After that, once per second it has a one-in-two chance of
 * replaying it if it has stopped. Without sound effects, Awake destroys the object and the siren
 * source.
 */
using UnityEngine;

public class PoliceNouseController : MonoBehaviour {
	private float lastEffectTime;
	public AudioSource siren; 
	void Awake () {	
		if (!GameManager.IsSoundFxActive())
		{
			Destroy(gameObject);
			Destroy(siren);
		}
	}

	void OnEnable()
	{
		lastEffectTime = Time.time;
		audio.Play();

	}
	void Update () {
		if(Time.time - lastEffectTime > 1)
		{
			if(Random.Range(0,2) == 0)
			{
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
			lastEffectTime = Time.time;
		}
	}
}
