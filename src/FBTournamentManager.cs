/*
 * Runs the weekly friends tournament screen. It waits until the device is online and the
 * tournament clock has loaded, then lets the player log in to Facebook and fetches the player and
 * their friends through two Graph requests. Each person becomes a spawned FBTournamentUser entry,
 * and once both requests have returned, all of them are sent to a Parse cloud function. Entries
 * read their own scores and report back through GatherAndSortUsers, which ranks them once every
 * entry has answered. Static fields hold the shared user lists for other classes, and Awake resets
 * them each time the screen loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Parse;
using Prime31;
using UnityEngine;

public class FBTournamentManager : Singleton<FBTournamentManager>
{
	public static int friendsCount = 0;
	public static bool tournamentAvailable = false;

	private string userMeId = string.Empty;
	/// <summary>
	/// Counts the two Graph requests (player and friends) still pending; _FB_RequestsDone moves on
	/// only when it reaches zero.
	/// </summary>
	private int fbRequestsLeft = 2;
	/// <summary>
	/// Number of score reports still awaited; -1 until the friend list is known, then set to the
	/// number of users.
	/// </summary>
	private int queriesLeft = -1;

	public static FBTournamentUser userMe = null;
	/// <summary>
	/// Raw Graph result dictionaries for each created user, sent as the payload of the createuser
	/// cloud call.
	/// </summary>
	public static List<object> fb_users = new List<object>();
	public static List<string> fb_ids = new List<string>();
	
	private static Dictionary<string, FBTournamentUser> friends = new Dictionary<string, FBTournamentUser>();
	private static Dictionary<string, int> friend_scores = new Dictionary<string, int>();
	
	/// <summary>
	/// Fewest users, player included, for the tournament to count as available.
	/// </summary>
	public const int MIN_USERS = 4;
	
	public static bool tournamentActive = false;
	public static bool tournamentScreenLoaded = false;

	//OBJECTS TO INTERACT WITH - START
	public GameObject shade;
	//OBJECTS TO INTERACT WITH - END

	[HideInInspector]
	public string[] SentLifeRequests;
	public Transform userParent;
	public GameObject prefab_FBTournamentUser;
		
	public UIGrid usersGrid;
	//PUBLIC EXPOSED LISTS - END  

	private bool loggedIn = false;

	public GameObject prizePopUp;
	public UILabel prizeLabel;
	public GameObject[] prizeImages;

	/// <summary>
	/// Statics outlive the scene, so they are rebuilt here; without this a reloaded screen would
	/// keep the previous session's users and counters.
	/// </summary>
	private void Awake()
	{
		fb_users = new List<object>();
		fb_ids = new List<string>();
		friends = new Dictionary<string, FBTournamentUser>();
		friend_scores = new Dictionary<string, int>();
		userMe = new FBTournamentUser();
		
		fbRequestsLeft = 2;
		queriesLeft = -1;
		loggedIn = false;
		tournamentActive = false;
		tournamentAvailable = false;
		friendsCount = 0;

		_InternetControlInit();
	}

	private void Start()
	{
		tournamentScreenLoaded = true;
	}

	/// <summary>
	/// Polls once a second until both the network and the tournament clock are ready, then starts
	/// Facebook; the flag is recomputed from scratch on every pass.
	/// </summary>
	void _InternetControlInit()
	{
		_ControlInternetAccess();
		_ControlTimeUpdate();
		if(tournamentActive)
		{
			FacebookTwitterCaller.FBCallerFacebookInit();
		}
		else
		{
			Invoke("_InternetControlInit", 1);
		}
	}

	private bool FBLoginActive = false;
	
	private void OnEnable()
	{
		FacebookManager.sessionOpenedEvent += _FBLoginCallback;
		FacebookManager.loginFailedEvent += _FBLoginFailed;
	}
	
	private void OnDisable()
	{
		FacebookManager.sessionOpenedEvent -= _FBLoginCallback;
		FacebookManager.loginFailedEvent -= _FBLoginFailed;
	}

	void _ControlInternetAccess()
	{
		tournamentActive = Application.internetReachability != NetworkReachability.NotReachable;
	}

	void _ControlTimeUpdate()
	{
		// Example: online but time not yet fetched gives false, so polling continues.
		tournamentActive = tournamentActive && FBTournamentTimeManager.timeUpdated;
	}
	
	//INPUT FUNCTIONS - START
		
		public void FBLogin()
		{
			// Does nothing until _InternetControlInit has found the tournament active.
			if(!tournamentActive)
				return;
			
			// FBLoginActive blocks a second login prompt while one is pending; the 7-second
			// timeout, or a failure, clears it and hides the shade so the button works again.
			if(!FBLoginActive)
			{
				FacebookAndroid.loginWithReadPermissions(new string[]{"public_profile", "user_friends", "email"});
				FBLoginActive = true;
				
				shade.SetActive(true);
				Invoke("_FBLoginTimeout", 7);
			}
		}
	
	//INPUT FUNCTIONS - END
	
	
	//CALLBACKS - START
		
		void _FBLoginCallback()
		{
			// The session-opened event can fire more than once; only the first starts the data
			// requests.
			if(loggedIn)
				return;
			
			loggedIn = true;
			shade.SetActive(true);
			FBLoginActive = false;
			CancelInvoke("_FBLoginTimeout");

			Singleton<TournamentScreenManager>.Instance.FBLoginComplete();

			_FB_RequestMe();
			_FB_RequestFriendsAll();
		}
		
		void _FBLoginFailed(P31Error error)
		{
			Utils.logObject(error);
			FBLoginActive = false;
			shade.SetActive(false);
		}
		
		void _FBLoginTimeout()
		{
			FBLoginActive = false;
			shade.SetActive(false);
		}

		void _FB_RequestsDone()
		{
			// Both Graph callbacks call here, and the first to arrive finds one request still
			// pending and returns. Example: five users created gives queriesLeft 5 and
			// tournamentAvailable true, since 5 >= 4.
			if(fbRequestsLeft == 0)
			{
				queriesLeft = fb_ids.Count;
				friendsCount = fb_ids.Count;
				tournamentAvailable = fb_ids.Count >= MIN_USERS;
				Singleton<TournamentScreenManager>.Instance.FriendsNeeded(!tournamentAvailable);
				
				_Parse_CreateUser();
			}
		}

		/// <summary>
		/// Returns false for an ID already present, so a user who shows up twice gets one entry and
		/// one fb_users record. The entry is parked at local (1000,1000) until the grid lays it
		/// out.
		/// </summary>
		bool _CreateUser(string ID, string name, string last_name)
		{
			if(!friends.ContainsKey(ID))
			{
				GameObject _u = Instantiate(prefab_FBTournamentUser, transform.position, Quaternion.identity) as GameObject;
				_u.transform.parent = userParent;
				_u.transform.localPosition = new Vector3(1000, 1000, transform.localPosition.z);
				FBTournamentUser _userFB = _u.GetComponent<FBTournamentUser>();
				_userFB.SetUser(ID, name, last_name);
				fb_ids.Add(ID);
				friends.Add(ID, _userFB);
				// The player callback sets userMeId before calling here, so the player's own entry
				// is recognised.
				if(ID == userMeId)
				{
					userMe = _userFB;
				}
				return true;
			}
			return false;
		}

		void _FB_RequestMe()
		{
			// Once the player's ID is known, repeat calls, including the retry path, stop.
			if(userMeId != string.Empty)
				return;

			string query = "me?fields=first_name,last_name,id,email";
			Facebook.instance.graphRequest(query, HTTPVerb.GET, _FB_RequestMeCallback);
		}
		
		void _FB_RequestFriendsAll()
		{
			string query = "/me/friends?fields=first_name,last_name,id,email";
			Facebook.instance.graphRequest(query, HTTPVerb.GET, _FB_RequestFriendsAllCallback);
		}
		
		
		/// <summary>
		/// Called once by each entry when its score arrives; a repeated ID replaces the old score
		/// but still counts down. When the count reaches zero the scores are sorted highest first
		/// and each entry gets its position as a zero-based rank.
		/// </summary>
		public void GatherAndSortUsers(string id, int score)
		{
			if(friend_scores.ContainsKey(id))
			{
				friend_scores.Remove(id);
			}

			friend_scores.Add(id, score);
			
			queriesLeft--;
			
			if(queriesLeft == 0)
			{
				friend_scores = SortDictionary(friend_scores);
				
				for(int n = 0; n < friend_scores.Count; n++)
				{
					// Ranks come from position in the sorted dictionary, so tied scores get
					// distinct ranks in no defined order.
					var key = friend_scores.ElementAt(n).Key;
					friends[key].SetRank( n );
				}
				
				UpdateGrid();
				
				shade.SetActive(false);
			}
		}
		
		void _Parse_CreateUser()
		{
			Dictionary<string, object> usersParam = new Dictionary<string, object>();
			usersParam.Add("users", fb_users);

			ParseCloud.CallFunctionAsync<string>("createuser", usersParam).ContinueWith((Task<string> t) =>
			{
			});
		}

		/// <summary>
		/// Static so game code can submit a score without a manager instance. Only a score higher
		/// than the one already read for the player this week is sent, keyed by player ID and week
		/// number (-1 if the clock has not loaded).
		/// </summary>
		public static void Parse_SendScore(int score)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
				return;

			if(userMe.userID == string.Empty)
				return;
			
			if(score > userMe.GetUserScore())
			{
				Dictionary<string, object> scoreParam = new Dictionary<string, object>();
				scoreParam.Add("id", userMe.userID);
				scoreParam.Add("week", FBTournamentTimeManager.GetTournamentWeek());
				scoreParam.Add("score", score);

				ParseCloud.CallFunctionAsync<string>("updatescore", scoreParam).ContinueWith((Task<string> t) =>
				{
				});
			}
		}
		void _Parse_SendScore()
		{
			Dictionary<string, object> scoreParam = new Dictionary<string, object>();
			scoreParam.Add("id", userMe.userID);
			scoreParam.Add("week", FBTournamentTimeManager.GetTournamentWeek());
			scoreParam.Add("score", UnityEngine.Random.Range(50, 150));

			ParseCloud.CallFunctionAsync<string>("updatescore", scoreParam).ContinueWith((Task<string> t) =>
			{
			});
		}
	
		/// <summary>
		/// Handles the Graph result for the player; a result without an id is treated as a token
		/// problem and the request is repeated. On success the platform and paid status are added
		/// to the record before it joins fb_users.
		/// </summary>
		private void _FB_RequestMeCallback(string resultString, object resultObj)
		{	
			Utils.logObject(resultObj);
			
			if( resultObj == null )
				return;
			
			Dictionary<string, object> dict = resultObj as Dictionary<string, object>;
			if(dict["id"] != null)
			{
				userMeId = dict["id"].ToString();
				bool created = _CreateUser(dict["id"].ToString(), dict["first_name"].ToString(), dict["last_name"].ToString());
				if(created)
				{
					dict.Add("platformname",Application.platform.ToString());
					dict.Add("paidstatus", StoreScript.boughtIA ? "Premium" : "Normal");
					fb_users.Add(dict);
					fbRequestsLeft--;
					_FB_RequestsDone();
				}
			}
			else //TOKEN PROBLEM, try again
			{
				_FB_RequestMe();
			}
		}
		
		/// <summary>
		/// Adds every friend from the data list; the local friends list here shadows the static
		/// dictionary.
		/// </summary>
		private void _FB_RequestFriendsAllCallback(string resultString, object resultObj)
		{
			Utils.logObject(resultObj);
			
			if( resultObj == null )
				return;
			
			Dictionary<string, object> dict = resultObj as Dictionary<string, object>;
			if(dict["data"] != null)
			{
				List<object> friends = dict["data"] as List<object>;
				foreach(object o in friends)
				{
					Dictionary<string, object> d = o as Dictionary<string, object>;
					bool created = _CreateUser(d["id"].ToString(), d["first_name"].ToString(), d["last_name"].ToString());
					if(created)
					{
						fb_users.Add(d);
					}
				}
				// Counts down once for the whole friend list, whatever its length, including zero
				// friends.
				fbRequestsLeft--;
				_FB_RequestsDone();
			}
			else //TOKEN PROBLEM, try again
			{
				_FB_RequestFriendsAll();
			}
		}
		
		
		/// <summary>
		/// Called with the player's zero-based position in last week's results, after entries
		/// reload their scores. Example: rank 1 awards prizes[1] coins and shows prize image 2.
		/// Rank 0 gives coins only if the fourth driver is already open; otherwise it calls
		/// BuyRamazanSucceed and shows the new-driver message.
		/// </summary>
		public void TournamentGivePrize( int rank )
		{
			UpdateUserScores();
			
			int[] prizes = new int[]{110000, 65000, 30000};
			switch(rank)
			{
				case 0:
					if(PlayerManager.isDriver4Open())
					{
						prizePopUp.SetActive(true);
						prizeLabel.text = GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish? "Turnuvada 1. Oldun ve\nBüyük Ödül, " + prizes[0] + " Para Kazandın." : "You've Become First in Tournament\nAnd Won " + prizes[0] + " Coins";
						ActivatePrizeImage( 1 );
						PlayerManager.GainMoney(prizes[rank]);
					}
					else
					{
						Singleton<BuyRamazan>.Instance.BuyRamazanSucceed();
						prizePopUp.SetActive(true);
						prizeLabel.text = GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish? "Turnuvada 1. Oldun ve\nBüyük Ödül, Noel Abiyi Kazandın" : "You've Become First in Tournament\nAnd Won The New Driver";
						ActivatePrizeImage( 0 );
					}
				break;
				case 1:
				case 2:
					prizePopUp.SetActive(true);
					prizeLabel.text = GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish? "Turnuvada " + (rank+1) + ". Oldun ve\n" + prizes[rank] + " Para Kazandın." : "You've Become " + (rank+1) + ". in Tournament\nAnd Won " + prizes[rank] + " Coins";
					PlayerManager.GainMoney(prizes[rank]);
					ActivatePrizeImage( rank+1 );
				break;
				default:
					prizePopUp.SetActive(true);
					prizeLabel.text = GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish? "Turnuvada İlk 3'e Giremedin.\nVazgeçme, Tekrar Dene. Harika ödüller seni bekliyor." : "You didn't get in the top tree. \nDon't give up, try harder this week.\nPrizes are waiting for you!";
					// Index 99 matches no image in an array shorter than 100, so every prize image
					// is hidden.
					ActivatePrizeImage( 99 );
				break;
			}
			Singleton<TournamentScreenManager>.Instance.ControlAbiBought();
		}

		/// <summary>
		/// Shows only the image at index and hides the rest.
		/// </summary>
		void ActivatePrizeImage( int index )
		{
			for(int i = 0; i < prizeImages.Length; i++)
			{
				prizeImages[i].SetActive( i == index );
			}
		}
		
		public void UpdateUserScores()
		{
			foreach(KeyValuePair<string, FBTournamentUser> entry in friends)
			{
				entry.Value.UpdateScore();
			}
		}
		
		public void UpdateGrid()
		{
			usersGrid.enabled = true;
		}
		
		/// <summary>
		/// Looks up the entry at a zero-based rank in the sorted scores; a negative rank gets an
		/// empty placeholder instead.
		/// </summary>
		public static FBTournamentUser GetFriendUser(int rankOfUser)
		{
			if (rankOfUser >= 0)
				return friends[friend_scores.ElementAt(rankOfUser).Key];
			else
				return new FBTournamentUser();
		}

		/// <summary>
		/// The comparer takes its arguments in reverse order, so larger values sort first. Example:
		/// {a:50, b:120, c:80} becomes b, c, a.
		/// </summary>
		private Dictionary<string, int> SortDictionary(Dictionary<string, int>  members)
		{
			List<KeyValuePair<string, int>> keyList= members.ToList();
			 
			keyList.Sort(delegate(KeyValuePair<string, int> nextPair,
				                     KeyValuePair<string, int> firstPair)
			             {
				return firstPair.Value.CompareTo(nextPair.Value);
			});

			return keyList.ToDictionary((keyItem) => keyItem.Key, (valueItem) => valueItem.Value);
		}
}
