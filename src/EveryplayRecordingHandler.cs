/*
 * When enabled, starts Everyplay recording, or stops it if shouldRecord is off. When disabled, it
 * always stops recording.
 */
using UnityEngine;

public class EveryplayRecordingHandler : MonoBehaviour
{
    public bool shouldRecord = true;

    void OnEnable()
    {
        if (shouldRecord)
        {
            EveryplayHandler.StartRecording();
        }
        else
        {
            EveryplayHandler.StopRecording();
        }
    }
    void OnDisable()
    {
        EveryplayHandler.StopRecording();
    }
}
