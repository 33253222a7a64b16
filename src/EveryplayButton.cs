/*
 * On click, plays the last Everyplay recording, or opens the Everyplay interface if there is none.
 */
using UnityEngine;

public class EveryplayButton : MonoBehaviour
{
    void OnClick()
    {
        EveryplayHandler.EveryplayPlayRecordedVideo();
    }
}
