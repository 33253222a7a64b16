/*
 * Switches the tournament screen's panels. Awake shows the login panel with the prize locked, and
 * FBLoginComplete swaps to the main panel. FriendsNeeded locks or unlocks the prize car and its
 * textures depending on whether enough friends play, and ControlAbiBought shows prize1 once the
 * fourth driver is open, otherwise prizeabi.
 */
using UnityEngine;

public class TournamentScreenManager : Singleton<TournamentScreenManager> {

	public GameObject prize1;
	public GameObject prize2;
	public GameObject prize3;

	public GameObject prizeabi;
	public GameObject LoginScreen;
	public GameObject StandartScreen;
	public GameObject FriendsNeeededScreen;
	public GameObject PrizeLocked;
	public GameObject PrizeUnLocked;

	/// <summary>
	/// These are shared materials: setting mainTexture changes every renderer that uses them.
	/// </summary>
	public Material carMaterial;
	public Material bumperMaterial;
	public Texture lockedTexture;
	public Texture lockedBumperTexture;
	public Texture unlockedTexture;
	public Texture unlockedBumperTexture;

	public Renderer DolmusRenderer;

	// Use this for initialization
	void Awake () {
		ControlAbiBought();
		PrizeLocked.SetActive (true);
		PrizeUnLocked.SetActive (false);
		carMaterial.mainTexture = lockedTexture;
		bumperMaterial.mainTexture = lockedBumperTexture;
		
		LoginScreen.SetActive (true);
	}

	public void FBLoginComplete()
	{
		LoginScreen.SetActive(false);
		StandartScreen.SetActive(true);
	}
	
	public void ControlAbiBought()
	{
		if(PlayerManager.isDriver4Open())
		{
			prize1.SetActive(true);
			prizeabi.SetActive(false);
		}
		else
		{
			prize1.SetActive(false);
			prizeabi.SetActive(true);
		}
	}

	public void FriendsNeeded( bool needed )
	{
		// needed is true when there are too few friends for the tournament.
		FriendsNeeededScreen.SetActive(needed);
		if(needed)
		{
			PrizeLocked.SetActive (true);
			PrizeUnLocked.SetActive (false);
			carMaterial.mainTexture = lockedTexture;
			bumperMaterial.mainTexture = lockedBumperTexture;
		}
		else
		{
			PrizeLocked.SetActive (false);
			PrizeUnLocked.SetActive (true);
			carMaterial.mainTexture = unlockedTexture;
			bumperMaterial.mainTexture = unlockedBumperTexture;
		}
	}
}
