/*
 * Plays one clip from clips, chosen by index, as a one-shot on this object's AudioSource, but only
 * while sound effects are on.
 */
using UnityEngine;


public class CarIntroSoundManager : MonoBehaviour
{
    public AudioClip[] clips;
    int indexCur = 0;

    public void _PlayAudio(int index)
    {
        if (GameManager.IsSoundFxActive())
        {
            audio.PlayOneShot(clips[index]);
        }
    }



}
