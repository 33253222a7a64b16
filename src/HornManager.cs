using UnityEngine;

/// <summary>
/// Whether the horn rewards for sharing and tweeting were already claimed.
/// </summary>
public static class HornManager
{
    static string sharedForHornString = "isSharedForHorn";
    static string tweetedForHornString = "isTweetedForHorn";

    public static bool IsSharedForHorn()
    {
        return PlayerPrefs.GetInt(sharedForHornString, 0) == 1;
    }

    public static bool IsTweetedForHorn()
    {
        return PlayerPrefs.GetInt(tweetedForHornString, 0) == 1;
    }
}
