/*
 * Plays looping background music chosen by the selected driver and swaps tracks on a timer.
 * EndMusic switches to that driver's ending track. Awake picks the first clip and schedules
 * ChangeClip to repeat every two lengths of that first clip, and the interval stays fixed after
 * that. Drivers 0 to 4 use their own arrays, and any other value uses ramazanMusic.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	
	public AudioClip[] gencoMusic;
	public AudioClip[] dayiMusic;
	public AudioClip[] kralMusic;
	public AudioClip[] neboMusic;
	public AudioClip[] abiMusic;
	public AudioClip[] ramazanMusic;

	public AudioClip[] endingMusic; 
	
	private int loopIndex = 1;
	private int maxLoop = 2;
	void Awake(){
		if (GameManager.IsMusicActive())
		{
			audio.loop = true;
			ChangeClip();
			InvokeRepeating("ChangeClip",2*audio.clip.length,2*audio.clip.length);
		}
		else
		{
			Destroy(gameObject);
		}
	     
	}
	private void ChangeClip()
	{
		
	   	audio.Stop();
		// loopIndex alternates between 1 and 2. With maxLoop 2, a call at 1 picks a random clip
		// and moves to 2. The next call resets to 1 and restarts the same clip, so a new clip is
		// chosen on every other call.
		if(GameManager.getSelectedDriver() == 0)
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, gencoMusic.Length);
				audio.clip = gencoMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		else if(GameManager.getSelectedDriver() == 1)
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, dayiMusic.Length);
				audio.clip = dayiMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		else if(GameManager.getSelectedDriver() == 2)
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, kralMusic.Length);
				audio.clip = kralMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		else if(GameManager.getSelectedDriver() == 3)
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, neboMusic.Length);
				audio.clip = neboMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		else if(GameManager.getSelectedDriver() == 4)
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, abiMusic.Length);
				audio.clip = abiMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		else
		{
			if(loopIndex < maxLoop)
			{
			
				int randomIndex = Random.Range(0, ramazanMusic.Length);
				audio.clip = ramazanMusic[randomIndex];
				loopIndex++;
			}
			else
			{
				loopIndex = 1;
			}
		}
		audio.Play();
		
	}
	public void EndMusic()
	{
		CancelInvoke("ChangeClip");
		audio.Stop();
		// endingMusic is indexed directly by driver number, so it needs an entry for each driver.
		audio.clip = endingMusic[GameManager.getSelectedDriver()];
		audio.Play();
	}
}
