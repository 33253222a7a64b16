/*
 * Once the restart screen is enabled, it stops Everyplay recording, hides the continue screen and
 * marks the end-game popup as a restart race. It then logs two Flurry events, plays the motor-stop
 * sound and ends the music if those settings are on, and mutes the selected vehicle's audio.
 */
using UnityEngine;
using System.Collections.Generic;

public class RestartScreen : MonoBehaviour {
	public GameObject continueScreen;
	public EndGamePopUpScript endGame;
	public AudioSource motorStopSound;
	public MusicController musicController;
	int probabilityOfCommercial = 20;
	public DolmusSelection dolmusSelector;

	
	void OnEnable () {
		EveryplayHandler.StopRecording();
		if(continueScreen.activeSelf) continueScreen.SetActive(false);
		if(!endGame.isRestartRace) endGame.isRestartRace = true;
		FlurryStuff();
		if(GameManager.IsSoundFxActive())	motorStopSound.Play();
		if(GameManager.IsMusicActive()) musicController.EndMusic();

		// The vehicle is looked up by index, so selectedDolmus must fall within dolmusList.
		GameObject currentDolmus = dolmusSelector.dolmusList[dolmusSelector.selectedDolmus];
		// Only the first SoundController found under the vehicle is disabled. The call fails if
		// there is none.
		currentDolmus.GetComponentsInChildren<SoundController>()[0].enabled = false;
		AudioSource[] sounds = currentDolmus.GetComponentsInChildren<AudioSource>();
		foreach(var item in sounds) item.enabled = false;
	}

	void OnDisable() {

	}

	void FlurryStuff(){
		// Dictionary.Add throws if any two of these GameManager key strings are equal.
		var dic = new Dictionary<string,string>();
		dic.Add(GameManager.selectedDriverString,GameManager.getSelectedDriver().ToString());
		dic.Add(GameManager.selectedTrackString,GameManager.getSelectedTrack().ToString());
		dic.Add(GameManager.selectedMissileString,GameManager.getSelectedMissile().ToString());
		
		dic.Add(GameManager.totalDistanceParameter,GameManager.getTotalDistance().ToString());
		dic.Add(GameManager.totalCoinString,GameManager.getTotalCoin().ToString());
		dic.Add(GameManager.totalMoneyString,PlayerManager.GetMoney().ToString());
		FlurryCaller.FlurryLogEventWithParameters(GameManager.restartScreenEvent,dic,false);

		var dic2 = new Dictionary<string,string>();
		// The continue-screen event records whether the end-game popup was skipped.
		dic2.Add(GameManager.isSkippedString,endGame.isSkipped.ToString());
		FlurryCaller.FlurryLogEventWithParameters(GameManager.continueScreenEvent,dic2,false);
	}
}
