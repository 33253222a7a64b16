using UnityEngine;

/// <summary>
/// The player's coins and unlocked driver, kept in PlayerPrefs.
/// </summary>
public static class PlayerManager
{
    static string moneyString = "money";
    static string driver4String = "isDriver4Open";
    const int track1Cost = 15000;

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(moneyString, 0);
    }

    /// <summary>
    /// A negative amount spends coins.
    /// </summary>
    public static void GainMoney(int amount)
    {
        PlayerPrefs.SetInt(moneyString, GetMoney() + amount);
    }

    public static bool isDriver4Open()
    {
        return PlayerPrefs.GetInt(driver4String, 0) == 1;
    }

    public static void OpenDriver4()
    {
        PlayerPrefs.SetInt(driver4String, 1);
    }

    public static int GetTrack1Cost()
    {
        return track1Cost;
    }
}
