/*
 * Static getters and setters over PlayerPrefs, keyed by the string fields below, plus run state
 * held only in static fields. Stored flags are ints where 1 means true and any other stored value
 * reads false.
 */
using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs (sound effects, music and vocals are on by default; driver, track
/// and jetpack selections) and the state of the current run, which the driving code sets.
/// </summary>
public static class GameManager
{
    /// <summary>
    /// The key names are public and writable, so changing one changes which stored value every
    /// later call reads and writes.
    /// </summary>
    public static string selectedDriverString = "selectedDriver";
    public static string selectedTrackString = "selectedTrack";
    // The garage saves the jetpack under this key, so both read one stored value.
    public static string selectedMissileString = "selectedJetpack";
    public static string totalDistanceParameter = "totalDistance";
    public static string totalCoinString = "totalCoin";
    public static string totalMoneyString = "totalMoney";
    public static string isSkippedString = "isSkipped";
    public static string restartScreenEvent = "RestartScreen";
    public static string continueScreenEvent = "ContinueScreen";

    static string soundFxString = "soundFxActive";
    static string musicString = "musicActive";
    static string vocalsString = "vocalsActive";
    static string sharedString = "isShared";
    static string twittedString = "isTwitted";

    public static bool isGamePaused;
    public static float returnFromPauseMenuTime;
    public static int totalDistance;
    public static int totalCoin;
    /// <summary>
    /// -1 stands for no choice. setSelectedHorn and setSelectedVinly only change these fields, not
    /// PlayerPrefs.
    /// </summary>
    public static int selectedHorn = -1;
    public static int selectedVinly = -1;

    public static bool IsSoundFxActive()
    {
        // An absent key reads as 1, so sound effects, music and vocals are on until a 0 is stored.
        return PlayerPrefs.GetInt(soundFxString, 1) == 1;
    }

    public static void SetSoundFxActive(bool active)
    {
        PlayerPrefs.SetInt(soundFxString, active ? 1 : 0);
    }

    public static bool IsMusicActive()
    {
        return PlayerPrefs.GetInt(musicString, 1) == 1;
    }

    public static bool IsVocalsActive()
    {
        return PlayerPrefs.GetInt(vocalsString, 1) == 1;
    }

    public static int getSelectedDriver()
    {
        // With nothing stored, driver 0 is selected, and DolmusSelection uses this value as its
        // index.
        return PlayerPrefs.GetInt(selectedDriverString, 0);
    }

    public static int getSelectedTrack()
    {
        return PlayerPrefs.GetInt(selectedTrackString, 0);
    }

    public static int getSelectedMissile()
    {
        return PlayerPrefs.GetInt(selectedMissileString, 0);
    }

    public static void setSelectedMissile(int index)
    {
        PlayerPrefs.SetInt(selectedMissileString, index);
    }

    public static void setSelectedHorn(int index)
    {
        selectedHorn = index;
    }

    public static void setSelectedVinly(int index)
    {
        selectedVinly = index;
    }

    /// <summary>
    /// The shared and tweeted flags default to 0, i.e. false, and nothing in this class sets them.
    /// </summary>
    public static bool isShared()
    {
        return PlayerPrefs.GetInt(sharedString, 0) == 1;
    }

    public static bool isTwitted()
    {
        return PlayerPrefs.GetInt(twittedString, 0) == 1;
    }

    public static SystemLanguage GetSelectedSystemLanguage()
    {
        // Comes straight from the device, and the label text chooses Turkish or English by it.
        return Application.systemLanguage;
    }

    public static int getTotalDistance()
    {
        // Distance and coins are read from the static fields, not from PlayerPrefs, so they last
        // only as long as the process.
        return totalDistance;
    }

    public static int getTotalCoin()
    {
        return totalCoin;
    }
}
