/*
 * Plays menu clips immediately or after a delay, through static _Play wrappers that forward to the
 * last-awakened instance. Ids of 3 or more are clamped to slot 2. A delayed request stores a start
 * time and delay for its slot, and Update plays each due slot once. A new request for a pending
 * slot replaces the earlier one.
 */
using UnityEngine;

public class MenuSounds : MonoBehaviour {
	public static MenuSounds instance;
	public AudioClip[] sounds;
	private float[] startTime = new float[3];
	private float[] audioDelay =new float[3];
	private bool[] willPlay = new bool[3];

	
	void Awake () {
		instance = this;
	}

	public static void _Play(int id)
	{
		instance.Play(id);
	}

	public static void _Play(int id, float delay)
	{
		instance.Play(id,delay);
	}

	public void Play(int id)
	{
		if(GameManager.IsSoundFxActive())
		{
			if(id>=3)
				id = 2;
			audio.PlayOneShot(sounds[id]);
		}
	}

	void OnEnable()
	{
		willPlay[0] = false;
		willPlay[1] = false;
		willPlay[2] = false;
	}

	public void Play(int id, float delay)
	{
		if(id>=3)
			id =2;
		if(GameManager.IsSoundFxActive())
		{
			startTime[id] = Time.time;
			audioDelay[id] = delay;
			willPlay[id] = true;
		}
	}

	void Update () {
		if(GameManager.IsSoundFxActive())
		{
			for(int i = 0; i < 3; i++)
			{
				if(willPlay[i])
				{
					if(Time.time - startTime[i] > audioDelay[i])
					{
						audio.PlayOneShot(sounds[i]);
						willPlay[i] = false;
					}
				}
			}
		}
	
	}
}
