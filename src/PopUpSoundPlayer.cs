/*
 * Plays openSound each time this object is enabled and closeSound each time it is disabled, when
 * sound effects are on.
 */
using UnityEngine;


public class PopUpSoundPlayer : MonoBehaviour {

    public AudioSource openSound;

    public AudioSource closeSound;

    void OnEnable() {
        if(GameManager.IsSoundFxActive()) {
            openSound.Play();
        }
    }

    void OnDisable() {
        if(GameManager.IsSoundFxActive()) {
            closeSound.Play();
        }
    }
}
