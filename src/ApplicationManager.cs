/*
 * Keeps the player's totals in static fields, loaded from PlayerPrefs when the first instance
 * wakes. Later copies destroy themselves, so the values load only once. Other code changes the
 * statics directly and calls Save on the instance to write them back. DeleteSave zeroes them
 * before saving.
 */
using UnityEngine;

/// <summary>
/// Lives across scenes and keeps the player's points, tickets, upgrades, progress and high scores.
/// </summary>
public class ApplicationManager : MonoBehaviour
{
    public static ApplicationManager instance;

    public static int Gansipoints;
    public static int TicketsToSolvimex;
    public static int CurrentUpgradeLevel;
    public static int Progress;
    public static int HighscoreBarritas;
    public static int HighscorePinguinos;
    public static int HighscoreChocorrol;
    public static int HighscoreSkate;
    public static string levelSelected;

    void Awake()
    {
        // A second copy, as from a reload of the scene that holds it, is removed before its Load
        // could overwrite values that have not been saved yet.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Load();
    }

    void Load()
    {
        // A key that was never saved reads as 0, so a first run starts with nothing.
        Gansipoints = PlayerPrefs.GetInt("Gansipoints", 0);
        TicketsToSolvimex = PlayerPrefs.GetInt("TicketsToSolvimex", 0);
        CurrentUpgradeLevel = PlayerPrefs.GetInt("CurrentUpgradeLevel", 0);
        Progress = PlayerPrefs.GetInt("Progress", 0);
        HighscoreBarritas = PlayerPrefs.GetInt("HighscoreBarritas", 0);
        HighscorePinguinos = PlayerPrefs.GetInt("HighscorePinguinos", 0);
        HighscoreChocorrol = PlayerPrefs.GetInt("HighscoreChocorrol", 0);
        HighscoreSkate = PlayerPrefs.GetInt("HighscoreSkate", 0);
    }

    public void Save()
    {
        // Each key matches the one Load reads; a key renamed here alone would leave Load reading
        // 0.
        PlayerPrefs.SetInt("Gansipoints", Gansipoints);
        PlayerPrefs.SetInt("TicketsToSolvimex", TicketsToSolvimex);
        PlayerPrefs.SetInt("CurrentUpgradeLevel", CurrentUpgradeLevel);
        PlayerPrefs.SetInt("Progress", Progress);
        PlayerPrefs.SetInt("HighscoreBarritas", HighscoreBarritas);
        PlayerPrefs.SetInt("HighscorePinguinos", HighscorePinguinos);
        PlayerPrefs.SetInt("HighscoreChocorrol", HighscoreChocorrol);
        PlayerPrefs.SetInt("HighscoreSkate", HighscoreSkate);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Puts every value back to a new player's and saves that over the old save.
    /// </summary>
    public void DeleteSave()
    {
        Gansipoints = 0;
        TicketsToSolvimex = 0;
        CurrentUpgradeLevel = 0;
        Progress = 0;
        HighscoreBarritas = 0;
        HighscorePinguinos = 0;
        HighscoreChocorrol = 0;
        HighscoreSkate = 0;
        Save();
    }
}
