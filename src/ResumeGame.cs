/*
 * Enabling this object resumes play: it hides itself and its parent menu, restores normal time
 * scale, clears the pause flag and records the resume time.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour {
	

void OnEnable () {
        gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
	    Time.timeScale = 1.0f;
	    GameManager.isGamePaused = false;
	    GameManager.returnFromPauseMenuTime = Time.time;

	}
}
