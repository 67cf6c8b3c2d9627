using System;
using UnityEngine;

/// <summary>
/// Rewards that can be taken once a calendar day each.
/// </summary>
public class Dailies
{
    public enum DailiesTypes
    {
        DailyFacebookShare,
        DailyTwitterShare
    }

    /// <summary>
    /// True the first time on a day for that type, false after; the day is kept across runs.
    /// </summary>
    public static bool ExchangeDaily(DailiesTypes type)
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString(type.ToString(), string.Empty) == today)
            return false;
        PlayerPrefs.SetString(type.ToString(), today);
        PlayerPrefs.Save();
        return true;
    }
}
