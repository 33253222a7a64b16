// Stand-in for the Everyplay gameplay-recording service: records nothing, and keeps and logs each
// call in calls. A host playing the user completes an upload with CompleteUpload.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
    public delegate void UploadDidCompleteDelegate(int videoId);

    public static event UploadDidCompleteDelegate UploadDidComplete;

    public static bool recordingSupported = true;
    public static readonly List<string> calls = new List<string>();

    static void Call(string name)
    {
        calls.Add(name);
        Debug.Log("Everyplay " + name);
    }

    public static void Initialize()
    {
        Call("Initialize");
    }

    public static bool IsRecordingSupported()
    {
        return recordingSupported;
    }

    public static void StartRecording()
    {
        Call("StartRecording");
    }

    public static void StopRecording()
    {
        Call("StopRecording");
    }

    public static void PlayLastRecording()
    {
        Call("PlayLastRecording");
    }

    public static void Show()
    {
        Call("Show");
    }

    public static void CompleteUpload(int videoId)
    {
        if (UploadDidComplete != null) UploadDidComplete(videoId);
    }
}
