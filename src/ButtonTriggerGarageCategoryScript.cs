/*
 * Switches between garage panels. On click, or when Trigger is called from code, it plays sound
 * clip 0, activates one object and deactivates the listed ones.
 */
using UnityEngine;

public class ButtonTriggerGarageCategoryScript : MonoBehaviour
{

    public CarIntroSoundManager soundManager;

    public GameObject ObjectToEnable;
    public GameObject[] ObjectToDisable;

    public void Trigger()
    {
        OnClick();
    }

    void OnClick()
    {
        soundManager._PlayAudio(0);
        ObjectToEnable.SetActive(true);

        foreach (GameObject g in ObjectToDisable)
        {
            g.SetActive(false);
        }
    }
}
