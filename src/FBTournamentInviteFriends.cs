/*
 * On click, opens a Facebook share dialog that invites friends to the tournament. Share picks
 * Turkish or English caption and description text from GameManager's selected language. It packs
 * that text with the store link and game name into an options dictionary and hands it to
 * FacebookTwitterCaller.
 */
using UnityEngine;

public class FBTournamentInviteFriends: MonoBehaviour
{

	void OnClick()
	{
		Share();
	}

	private void Share()
	{
		string DolmusDriverUrl = "https://play.google.com/store/apps/details?id=syritia.game.dolmusdriver";
		string shareMessage;
		string messageName;
		
		if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
		{
			shareMessage = "Büyük ödülü kazanma şansı için hemen benimle turnuvada yarış! #dolmusdriver #syritia " + DolmusDriverUrl;
			messageName = "iOS/Android Yarış Oyunu";
		}
		else
		{
			shareMessage = "Join the tournament with me to win the big prize! #dolmusdriver #syritia " + DolmusDriverUrl;
			messageName = "iOS/Android Racing Game";
		}
		// The keys match the share dialog's link, name, caption and description fields.
		var options = new System.Collections.Generic.Dictionary<string,object >
		{
            { "link", DolmusDriverUrl },
            { "name", "Dolmus Driver" },
            { "caption", messageName },
            { "description", shareMessage }
        };
		
		if(FacebookTwitterCaller.FBCallerCanUserUseFacebookComposer())
		{
			FacebookTwitterCaller.FBCallerShowFacebookShareDialog(options);
		}
		else
		{
			FacebookTwitterCaller.FBCallerShowFacebookShareDialog(options);
		}
	}

}
