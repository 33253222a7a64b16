/*
 * Plays a three-part sound: Play starts startSound, Update switches to the looping loopSound when
 * it ends, and Stop plays endSound. After endSound finishes, Update clears the clip and
 * hasStarted. Play restarts startSound unless it is already playing. Stop does nothing while
 * endSound is still assigned.
 */
using UnityEngine;

public class NOSSoundController : MonoBehaviour {
	public AudioClip startSound;
	public AudioClip loopSound;
	public AudioClip endSound;
	private bool hasStarted;
	void Awake () {	
		if (!GameManager.IsSoundFxActive())
		{
			Destroy(gameObject);
		}
	}
	
	void OnEnable () {
		hasStarted = false;
	}

	public void Play()
	{
		if(GameManager.IsSoundFxActive() )
		{
			if(!audio.isPlaying || audio.clip != startSound)
			{
				hasStarted = true;
				audio.loop = false;
				audio.clip = startSound;
				audio.Play();
			}
		}
	}

	void Update()
	{
		if(GameManager.IsSoundFxActive() && hasStarted)
		{
			if(!audio.isPlaying)
			{
				if(audio.clip == startSound)
				{
					audio.loop = true;
					audio.clip = loopSound;
					audio.Play();
				}
				else if(audio.clip == endSound)
				{
					audio.clip = null;
					hasStarted = false;
				}
			}
		}
	}

	public void Stop()
	{
		if(GameManager.IsSoundFxActive() && audio.clip != endSound)
		{
			audio.Stop();
			hasStarted = true;
			audio.clip = endSound;
			audio.loop = false;
			audio.Play();
		}
	}
}
