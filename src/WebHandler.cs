/*
 * Awake publishes the last-awakened instance, loads cached tweet text from PlayerPrefs and records
 * whether that text is non-empty. On Start, if the device reports a carrier or local-area
 * connection, it requests a web page. It then logs whether the request finished, along with its
 * error string.
 */
using UnityEngine;
using System.Collections;

public class WebHandler : MonoBehaviour {

	public static WebHandler instance;

	private bool isConnected = false;
	private bool isDolmusTweetsAvailable =false;
	
	private string dolmusTweets;

	private string dolmusTweetsPP ="DolmusTweets";

	void Awake () {
		instance = this;
		_Init();	
	}

	private void _Init()
	{
		dolmusTweets = PlayerPrefs.GetString(dolmusTweetsPP,string.Empty);

		_SetDolmusTweetsAvailable();
	}

	void Start ()
	{
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || 
	   		Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork )
		{		
			isConnected = true;
			_GetTwitterString();
		}
		else if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			isConnected = false;

		}


	}

	private void _GetTwitterString()
	{
		StartCoroutine(_WaitForTwitterString());
	}
	private IEnumerator _WaitForTwitterString()
	{
		string url = "www.syritia.com/dolmustweets/index.php";
		WWW www = new WWW(url);
		// Yielding the WWW object suspends the coroutine until the request completes or fails.
		yield return www;
		
		Debug.Log("Connection result is: "+ www.isDone +" Connection Error String: " + www.error);
		
		yield break;
	}

	private void _SetDolmusTweetsAvailable()
	{
		if(dolmusTweets != string.Empty)
		{
			isDolmusTweetsAvailable = true;
		}
		else
		{
			isDolmusTweetsAvailable = false;
		}
	}
}
