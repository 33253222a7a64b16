/*
 * Each instance is one leaderboard entry for a Facebook user. SetUser fills in the name, requests
 * the profile picture through the Graph API and the weekly score through a Parse cloud function,
 * then polls every two seconds until the score arrives. A score of -1 means not yet read; once it
 * changes, the entry reports to FBTournamentManager for ranking and shows its full name and score.
 * UpdateScore resets the score to -1 to run the same cycle again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prime31;
using Parse;
using UnityEngine;

public class FBTournamentUser : MonoBehaviour 
{
	[HideInInspector]
	public string userID = string.Empty;
	[HideInInspector]
	public string userName = string.Empty;
	[HideInInspector]
	public string userLastName = string.Empty;

	private int userRank;
	private int userScore = -1;
	private bool lifeRequested = false;
	private bool userUpdated = false;

	public TextMesh userRankLabel;
	public TextMesh userNameLabel;
	public TextMesh userScoreLabel;
	public Sprite[] rankIcons;
	public SpriteRenderer rankIconRenderer;

	//PICTURE PROPERTIES - START
	[HideInInspector]
	public Sprite userPicture;
	public SpriteRenderer userPictureSprite;
	//PICTURE PROPERTIES - END


	public void SetUser(string ID, string name, string last_name)
	{
		userNameLabel.text = name;
		userScoreLabel.text = string.Empty;
		
		userID = ID;
		userName = name;
		userLastName = last_name;

		_FB_ReadPicture();
		_Parse_ReadScore();

		StartCoroutine(CheckScore());
	}
	
	public void UpdateScore()
	{
		userScore = -1;
		_Parse_ReadScore();
		StartCoroutine(CheckScore());
	}
	
	/// <summary>
	/// Rank is zero-based and shown one-based, and only the top three get an icon. Example: rank 0
	/// shows "1." with rankIcons[0], while rank 3 shows "4." with no icon. The object is also
	/// renamed to its rank number.
	/// </summary>
	public void SetRank(int rank)
	{
		userRank = rank;
		this.gameObject.name = userRank.ToString();
		userRankLabel.text = (userRank+1).ToString() + ".";
		
		rankIconRenderer.sprite = (userRank <= 2) ? rankIcons[userRank] : null;
	}
	
	public int GetUserScore()
	{
		return userScore;
	}
	
	/// <summary>
	/// Reports exactly once per call, so each SetUser or UpdateScore adds one report to the
	/// manager's count.
	/// </summary>
	IEnumerator CheckScore()
	{
		while(true)
		{
			if(userScore != -1)
			{
				Singleton<FBTournamentManager>.Instance.GatherAndSortUsers(userID, userScore);
				userNameLabel.text = userName + " \n " + userLastName;
				userScoreLabel.text = userScore.ToString();
				break;
			}
			yield return new WaitForSeconds(2);
		}
	}

	void _ReadLifeRequestStatus()
	{
		// The key is per user, built from the constant plus the user ID.
		lifeRequested = CryptoPlayerPrefsX.GetBool(FBTournamentConstants.PPStrings.UserHearthRequested + "_" + userID, false);
	}

	void _FB_ReadPicture()
	{
		// redirect=false makes the Graph API return the picture URL as JSON instead of the image
		// itself.
		string query = "/" + userID + "/picture?redirect=false";
		Facebook.instance.graphRequest( query, _ReadPictureCallback );
	}

	void _Parse_ReadScore()
	{
		Debug.Log("Parse Read Score for user: " + userID);
		Dictionary<string, object> query = new Dictionary<string, object>();
		query.Add("id", userID);
		query.Add("week", FBTournamentTimeManager.GetTournamentWeek());

		ParseCloud.CallFunctionAsync<int>("getscore", query).ContinueWith( (Task<int> t) =>
		{
			Debug.Log("Parse Score Callback. Result is: " + t.Result);
			userScore = t.Result;
		});

		ParseCloud.CallFunctionAsync<object>("getscore", query).ContinueWith( (Task<object> t) =>
		{
			Debug.Log("Parse Object Score Callback. Result is: " + t.Result);
			userScore = Convert.ToInt32( t.Result );
		});
	}

	/// <summary>
	/// Expects the picture URL under data.url.
	/// </summary>
	void _ReadPictureCallback(string resultString, object resultObj)
	{
		if( resultObj == null )
			return;
		
		Dictionary<string, object> thisdict = resultObj as Dictionary<string, object>;
		Dictionary<string, object> dict = thisdict ["data"] as Dictionary<string, object>;
		string url = dict["url"].ToString();
		StartCoroutine(_DownloadPicture( url ));
	}
	
	IEnumerator _DownloadPicture( string url )
	{
		WWW request = new WWW( url );
		yield return request; 
		// Uses the whole downloaded texture with a centred pivot.
		userPicture = Sprite.Create(request.texture, new Rect(0,0,request.texture.width,request.texture.height),new Vector2(0.5f, 0.5f));
		userPictureSprite.sprite = userPicture;
		request.Dispose();
	}
}
