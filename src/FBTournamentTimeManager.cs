/*
 * Keeps the tournament clock. It fetches the current time from a web time service, retrying every
 * half second until a reply reports OK, then works out the week number and the time until the week
 * ends. A second coroutine counts that time down once a second. When the week differs from the one
 * last stored, it saves the new week, asks a Parse cloud function for the previous week's ranking
 * and awards the player the prize for their position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public class FBTournamentTimeManager : Singleton<FBTournamentTimeManager>
{
	public static bool timeUpdated = false;

	/// <summary>
	/// Deadline of week 1; weeks are daysInWeek days long, so each later deadline is four days
	/// after the one before.
	/// </summary>
	private static System.DateTime tournamentTime = new System.DateTime(2015, 1, 22, 0, 0, 0);
	private static int tournamentWeek = 1;
	private static int daysInWeek = 4;
	/// <summary>
	/// Week stored on the previous run; it is read in Init and not updated afterwards, so it still
	/// names the old week after the new one is saved.
	/// </summary>
	private static int tournamentWeek_LastJoined;

	public static System.TimeSpan timeLeft = System.TimeSpan.Zero;

	private static System.DateTime timeNow;

	private static string urlTimeAPI = "http://api.timezonedb.com/?zone=Europe/Istanbul&key=YOUR_TIMEZONEDB_KEY&format=json";

	private void OnEnable()
	{
		Init();
	}

	/// <summary>
	/// Kept so OnDisable can stop these coroutines.
	/// </summary>
	private IEnumerator timeOnline, timeLeftActions;

	private void OnDisable()
	{
		cdActive = false;
		StopCoroutine(timeOnline);
		StopCoroutine(timeLeftActions);
	}

	public void Init()
	{
		tournamentWeek_LastJoined = CryptoPlayerPrefs.GetInt(FBTournamentConstants.PPStrings.TournamentWeek_LastJoined, 1);

		timeLeft = System.TimeSpan.Zero;
		timeUpdated = false;
		StartCoroutine(timeOnline = _GetTimeOnline());
		// cdActive stops a second enable from starting another countdown while one is running.
		if(!cdActive)
		{
			cdActive = true;
			StartCoroutine(timeLeftActions = _TimeLeftActions());
		}
	}

	IEnumerator _TimeLeftActions()
	{
		// Waits until _CheckTournamentTimeLeft sets a time.
		while(timeLeft == System.TimeSpan.Zero)
		{
			yield return 1;
		}
		while(cdActive)
		{
			timeLeft = timeLeft.Subtract(new System.TimeSpan(0, 0, 1));
			yield return new WaitForSeconds(1);
		}
	}

	IEnumerator _GetTimeOnline()
	{
		while(!timeUpdated)
		{
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				WWW request = new WWW(urlTimeAPI);
				yield return request;
				if(request.text != string.Empty)
				{
					Dictionary<string, object> timeJson = MiniJSON.Json.Deserialize(request.text) as Dictionary<string, object>;
					if(timeJson["status"].ToString() == "OK")
					{
						timeUpdated = true;
						timeNow = ConvertUnixTimeStamp(timeJson["timestamp"].ToString());
						_CheckTournamentTimeLeft();
						break;
					}
					else
					{
						timeUpdated = false;
						yield return new WaitForSeconds(0.5f);
					}
				}
				else
				{
					timeUpdated = false;
					yield return new WaitForSeconds(0.5f);
				}
			}
			else
			{
				yield return new WaitForSeconds(0.5f);
			}
		}
	}

	void _CheckTournamentTimeLeft()
	{
		System.TimeSpan _timeLeft = tournamentTime.Subtract(timeNow);

		// Advances four days at a time until the deadline is in the future; a deadline exactly at
		// the current time counts as passed. Example: now 10 days past the week-1 deadline gives
		// three steps, week 4, with 2 days left.
		while(_timeLeft.TotalSeconds <= 0)
		{

			tournamentWeek += 1;
			tournamentTime = tournamentTime.AddDays(daysInWeek);
			_timeLeft = tournamentTime.Subtract(timeNow);
		}

		timeLeft = _timeLeft;
		if(tournamentWeek != tournamentWeek_LastJoined)
		{
			CryptoPlayerPrefs.SetInt(FBTournamentConstants.PPStrings.TournamentWeek_LastJoined, tournamentWeek);

			StartCoroutine(CheckTournamentWeek_LastJoined());
			StartCoroutine(TournamentLastWeek_GivePrize());
		}

		System.GC.Collect();
	}

	System.DateTime ConvertUnixTimeStamp(string unixTimeStamp)
	{
		System.DateTime dtDateTime = new System.DateTime(1970,1,1,0,0,0,0);
		dtDateTime = dtDateTime.AddSeconds( System.Convert.ToDouble(unixTimeStamp) );
		return dtDateTime;
	}

	void _ReadTournamentWeek()
	{
		tournamentWeek = CryptoPlayerPrefs.GetInt(FBTournamentConstants.PPStrings.TournamentWeek, 1);
	}

	/// <summary>
	/// Tries up to ten times, waiting 0, 1, 2 and more seconds, for the friend list to arrive. With
	/// fewer than MIN_USERS it stops without setting checkedTournamentWeek, so no prize is given.
	/// </summary>
	IEnumerator CheckTournamentWeek_LastJoined()
	{
		int tryNo = 0;
		while(tryNo < 10)
		{
			if(FBTournamentManager.fb_ids.Count > 1)
			{
				Dictionary<string, object> weekList = new Dictionary<string, object>();
				weekList.Add("week", tournamentWeek_LastJoined);
				weekList.Add("ids", FBTournamentManager.fb_ids);
				if(FBTournamentManager.fb_ids.Count < FBTournamentManager.MIN_USERS)
					yield break;
				ParseCloud.CallFunctionAsync<object>("getweeklist", weekList).ContinueWith(t =>
				{
					// The continuation may run off the main thread, which is why the flag the
					// prize coroutine reads is volatile.
					if(!t.IsFaulted && t.Result is List<object>)
					{
						users = t.Result as List<object>;
					}
					checkedTournamentWeek = true;
				});
				break;
			}
			else
			{
				yield return new WaitForSeconds(tryNo);
				tryNo++;
			}
		}
		yield return false;
	}
	
	private List<object> users = new List<object>();
	bool cdActive = false;
	volatile bool checkedTournamentWeek = false;
	/// <summary>
	/// Waits for the ranking, then finds the player in it; the player's position in the list is the
	/// rank passed on.
	/// </summary>
	IEnumerator TournamentLastWeek_GivePrize()
	{
		while(!checkedTournamentWeek)
		{
			yield return new WaitForSeconds(1);
		}
		for(int i = 0; i < users.Count; i++)
		{
			var item = users[i] as ParseObject;
			if(item.Get<string>("fb_id") == FBTournamentManager.userMe.userID)
			{
				Singleton<FBTournamentManager>.Instance.TournamentGivePrize( i );
			}
		}
	}

	/// <summary>
	/// Returns -1 until the online time has been read.
	/// </summary>
	public static int GetTournamentWeek()
	{
		if(timeUpdated)
			return tournamentWeek; 
		else
			return -1;
	}
	
	public static int GetTournamentTimeLeftInSeconds()
	{
		return (int)timeLeft.TotalSeconds;
	}

}
