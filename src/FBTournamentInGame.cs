/*
 * During a run, shows a tournament friend from FBTournamentManager and how many metres remain to
 * reach that friend's score. Start sets the rank to friendsCount, and each _UpdateRank call steps
 * one index down and loads that friend. Each frame, Update recomputes the gap from
 * GameManager.getTotalDistance. Once the gap drops to zero or below, Update loads the next friend.
 * The panel slides out when the rank falls below zero.
 */
using UnityEngine;

public class FBTournamentInGame : MonoBehaviour {
	public GameObject targetPanel;
	public TextMesh spaceBetweenLabel;
	public TextMesh userNameLabel;
	public SpriteRenderer targetUserPic;
	

	private FBTournamentUser targetUser;
	private int targetDistance;
	private int spaceBetweenTarget;
	private int currentRank;

	private Vector3 posOut = new Vector3(-4,0,0);
	private Vector3 posIn = new Vector3(-2,0,0);
	private bool updateSpaceLabel = true;
	

	void Start () {
		targetPanel.transform.localPosition = posOut;
		
		if(!FBTournamentManager.tournamentActive)
		{
			gameObject.SetActive(false);
		}
		
		currentRank = FBTournamentManager.friendsCount;
		_UpdateRank();
	}
	
	void Update () {
		if(!FBTournamentManager.tournamentActive)
		{
			return;
		}

		if(currentRank < 0)
		{
			targetPanel.transform.localPosition = posOut;
		}
		else
		{
			// A gap of zero or less shows the panel and loads the next lower index. With
			// friendsCount 3 the targets are indices 2, 1 and 0, and then -1 moves the panel out.
			if(spaceBetweenTarget <= 0)
			{
				targetPanel.transform.localPosition = posIn;
				_UpdateRank();
			}
			else if(spaceBetweenTarget > 0)
			{         
				spaceBetweenTarget = targetDistance - GameManager.getTotalDistance();
				spaceBetweenLabel.text = spaceBetweenTarget.ToString() + " M";
			}
		}

	}

	private void _UpdateRank()
	{
		currentRank--;
		targetUser =FBTournamentManager.GetFriendUser(currentRank);
		// An empty userID leaves the previous target and gap as they were. If that gap is still
		// zero or below, the next Update steps down again.
		if(targetUser.userID !=string.Empty)
		{
			targetUserPic.sprite = targetUser.userPicture;
			userNameLabel.text = targetUser.userName.ToUpper() +"\n"+targetUser.userLastName.ToUpper() ;
			targetDistance = targetUser.GetUserScore();
			spaceBetweenTarget = targetDistance - GameManager.getTotalDistance();
		}
	}
}
