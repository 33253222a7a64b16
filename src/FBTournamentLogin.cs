/*
 * Starts Facebook login through the FBTournamentManager singleton when clicked.
 */
using UnityEngine;

public class FBTournamentLogin : MonoBehaviour {

	void OnClick () {
		Singleton<FBTournamentManager>.Instance.FBLogin();
	}
}
