/*
 * Plays vocal clips in a shuffled order, without repeats until the whole list has played, and
 * keeps that order and position across sessions through PlayerPrefs. Awake either builds a fresh
 * shuffle or restores the saved one. Play advances through the order while the source is idle.
 * OnDisable saves either the order and index or a flag requesting a new shuffle. Awake destroys
 * the object when vocals are off.
 */
using UnityEngine;

public class WomenVocals : MonoBehaviour {
	public AudioClip[] vocals;
	public AudioSource vocalAudioSource;
	
	private int index;
	private int[] randomlist;
	
	private bool willBeShuffled = true;
	
	private string willBeShuffledString = "willBeShuffledString";
	private string randomListString = "randomListString";
	private string indexString = "indexString";
	private int asciiCharacterStartIndex =32;
	
	private System.Random _random = new System.Random();
	
	/// <summary>
	/// Shuffles 0..length-1 by pairing each index with a random key and sorting on the key. For
	/// example, keys 7, 2, 5 for indices 0, 1, 2 give the order 1, 2, 0.
	/// </summary>
	private int[] RandomizeAudioClips(int length) 
	{
		var myList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, int>>();
		for (int i = 0; i < length; i++)
		{
			myList.Add(new System.Collections.Generic.KeyValuePair<int, int>(_random.Next(), i));
		}
		myList.Sort((x,y)=>x.Key.CompareTo(y.Key));
		int[] randomList = new int[length];
		
		int index = 0;
		foreach(var v  in myList)
		{
			randomList[index] = v.Value ;
			index++ ;
		}
		return randomList;
    }

	void Awake () {	
		if (!GameManager.IsVocalsActive())
		{
			Destroy(gameObject);
		}
		else
		{
			int willBeShuffledTemp;
			if(PlayerPrefs.HasKey(willBeShuffledString))
			{
				willBeShuffledTemp = PlayerPrefs.GetInt(willBeShuffledString);
			}
			else
			{
				willBeShuffledTemp = 1;
			}
			
			if(willBeShuffledTemp == 1)
			{
				randomlist = RandomizeAudioClips(vocals.Length);
				index = 0;
			}
			else if(willBeShuffledTemp == 0)
			{
				// The saved order holds one character per entry, each index offset by 32, so index
				// 4 is stored as '$'. At least vocals.Length characters are needed.
				char[] chars  = PlayerPrefs.GetString(randomListString).ToCharArray();
				randomlist = new int[vocals.Length];
				for(int i = 0; i < randomlist.Length ; i++)
				{
					randomlist[i] = chars[i]-asciiCharacterStartIndex;
				}
				index = PlayerPrefs.GetInt(indexString);
			}
			else
			{
				Debug.Log("Error");
			}
			
			willBeShuffled = false;	
		}
		
	}
	
	void DeleteSavedOrder()
	{
		PlayerPrefs.DeleteKey(willBeShuffledString);
		PlayerPrefs.DeleteKey(indexString);
		PlayerPrefs.DeleteKey(randomListString);
	}
	
	
	public void Play()
	{		
	
		if(GameManager.IsVocalsActive())
		{
			if(!vocalAudioSource.isPlaying)
			{
				// Reaching the last position marks the order for reshuffling on disable. The index
				// then wraps to 0, so this session repeats the same order.
				if(index == vocals.Length-1)
				{
					willBeShuffled =true;
				}
				
				vocalAudioSource.clip = vocals[randomlist[index]];
				index = (index +1)%vocals.Length;
				vocalAudioSource.PlayDelayed(0.6f);
				
				
			}
		}
	}
	
	public void OnDisable()
	{
		if(GameManager.IsVocalsActive())
		{
			if(willBeShuffled)
			{
				PlayerPrefs.SetInt(willBeShuffledString,1);
			}
			else
			{
				PlayerPrefs.SetInt(willBeShuffledString,0);
				
				char[] stringChars = new char[randomlist.Length];
				for(int i = 0; i < randomlist.Length ; i++)
				{
					stringChars[i] = (char)(randomlist[i]+asciiCharacterStartIndex);
				}
				string randomString = new string(stringChars);
				PlayerPrefs.SetString(randomListString, randomString);
				PlayerPrefs.SetInt(indexString,index);
			}
		}	
	}
}
