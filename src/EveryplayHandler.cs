/*
 * Tracks Everyplay recording state in two static flags and wraps the plugin's start, stop and
 * playback calls. Start and stop reach the plugin only when the state changes, so repeated calls
 * do nothing. Stopping a recording marks a video as available. Playback falls back to
 * Everyplay.Show when no video is available.
 */
using UnityEngine;

public class EveryplayHandler : MonoBehaviour
{

    static bool isVideoRecorded;
    static bool isVideoRecording;

    void Awake()
    {
        isVideoRecorded = false;
        isVideoRecording = false;
        Everyplay.Initialize();
    }

    public static void StopRecording()
    {
        if (isVideoRecording)
        {
            isVideoRecording = false;
            // Only a stop that ends an active recording marks a video as available; starting again
            // clears it.
            isVideoRecorded = true;
            Everyplay.StopRecording();
        }

    }
    public static void StartRecording()
    {
        if (!isVideoRecording)
        {
            isVideoRecording = true;
            isVideoRecorded = false;
            Everyplay.StartRecording();
        }

    }

    public static bool GetIsVideoRecording()
    {
        return isVideoRecording;
    }

    public static bool GetIsVideoRecorded()
    {
        return isVideoRecorded;
    }

    public static void EveryplayPlayRecordedVideo()
    {
        if (isVideoRecorded)
        {
            Debug.Log("Everyplay Playing Last Recorded Video");
            Everyplay.PlayLastRecording();
        }
        else
        {
            Debug.Log("Everyplay Showing GUI");
            Everyplay.Show();
        }

    }
    


}
