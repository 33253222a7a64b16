/*
 * Holds static strings for the Facebook tournament: a request message that begins with a space,
 * and the key names grouped in PPStrings. The enclosing MonoBehaviour adds no behaviour of its
 * own.
 */
using UnityEngine;

public class FBTournamentConstants : MonoBehaviour {

	public static class Messages {
		public static string HeartRequestMessage = " requested hearth from you, help him!";
	}

	public static class PPStrings {
		public static string LifeRequestsSent 					= "LifeRequestsSentString";
		public static string UserHearthRequested 				= "UserHearthRequestedString";
		public static string TournamentWeek 					= "TournamentWeekString";
		public static string TournamentWeek_LastJoined 			= "TournamentWeekLastJoinedString";
		public static string UserLoginAuto						= "UserLoginAuto";
	}
}
