/*
 * On press down, activates TriggerObject and plays the audio source if one is set. Releasing does
 * nothing.
 */
using UnityEngine;

public class ButtonTriggerScriptAvatar : MonoBehaviour
{

    public GameObject TriggerObject;
    public AudioSource audio;

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            TriggerObject.SetActive(true);
            if (audio)
            {
                audio.Play();
            }
        }
    }
}
