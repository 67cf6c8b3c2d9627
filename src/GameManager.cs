/*
 * Drives one runner world through static fields that other gameplay code reads. Awake resets the
 * run state, and Start either opens the power-up store or starts the run at once. Each frame, a
 * swipe from SwipeReader becomes the character's current swipe. The Increase methods grow score,
 * fragments and gansipoints and update the bars. Save writes the high score and progress through
 * ApplicationManager.
 */
using UnityEngine;

/// <summary>
/// Runs a world: starts the run (from the store or at once), keeps its score and level fragments,
/// reads swipes for the character and saves the high score and progress.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public static Character mainCharacter;
    public static PowerUpBar powerUpBar;
    public static HealthBar healthBar;
    public static LevelUpBar levelUpBar;
    public static ScoreGansipointsBar scoreGansipointsBar;
    public static GameState currentGameState;
    public static int upgradeLevel;
    public static int tutorialIndex;
    public static bool useSeed;
    public static int startingSeed;
    public static bool startWithStore;
    public static int starsObtained;
    public static Difficulty currentDifficulty;

    public GameObject PopupTutorial;
    public GameObject PopupPause;
    public GameObject Pause;
    public GameObject PopupEndGame;
    public GameObject PopupPowerupStore;

    public MusicTracks themeTrack;
    public MusicTracks ambientTrack;
    // Fragments a world needs for the third star.
    public int levelFragments = 30;

    int score;
    int fragments;
    SwipeReader swipe = new SwipeReader();

    void Awake()
    {
        instance = this;
        currentGameState = GameState.None;
        starsObtained = 0;
        tutorialIndex = 0;
        currentDifficulty = Difficulty.EASY;
    }

    void Start()
    {
        upgradeLevel = ApplicationManager.CurrentUpgradeLevel;
        if (startWithStore)
        {
            // Cleared first so the store opens once; the next world loaded starts at once unless
            // the flag is set again.
            startWithStore = false;
            PopupPowerupStore.SetActive(true);
        }
        else
        {
            Pause.SetActive(true);
            StartGame();
        }
    }

    void Update()
    {
        SwipeDirection direction = swipe.Read();
        // Only a release that forms a swipe replaces currentSwipe; taps and frames without a
        // release leave it as it was.
        if (direction != SwipeDirection.NONE)
            mainCharacter.currentSwipe = direction;
    }

    public void StartGame()
    {
        currentGameState = GameState.OnGame;
        mainCharacter.GameStarted();
        AudioManager.instance.ChangeMusic(themeTrack);
    }

    public void SetAmbientMusic()
    {
        AudioManager.instance.ChangeMusic(ambientTrack);
    }

    public void IncreaseScore(int value)
    {
        score += value;
        scoreGansipointsBar.SetScore(score);
    }

    public void IncreaseLevelProgress(int value)
    {
        fragments += value;
        // The bar shows fragments over levelFragments, held in 0 to 1. With 30 needed, 15
        // fragments show 0.5, and 45 still show 1.
        levelUpBar.SetPercetage(Mathf.Clamp(fragments / (float)levelFragments, 0, 1));
    }

    public void IncreaseGansipoints(int value)
    {
        // Gansipoints go straight into ApplicationManager's total, which reaches PlayerPrefs only
        // when a Save runs.
        ApplicationManager.Gansipoints += value;
        scoreGansipointsBar.SetGansipoints(ApplicationManager.Gansipoints);
    }

    /// <summary>
    /// Keeps the score when it beats the world's high score; three stars unlock the next world.
    /// </summary>
    public void Save()
    {
        string world = Application.loadedLevelName;
        // The world is told by the loaded scene's name; a scene with any other name keeps no high
        // score.
        if (world == "Barritas" && score > ApplicationManager.HighscoreBarritas)
            ApplicationManager.HighscoreBarritas = score;
        else if (world == "Pinguinos" && score > ApplicationManager.HighscorePinguinos)
            ApplicationManager.HighscorePinguinos = score;
        else if (world == "Chocorrol" && score > ApplicationManager.HighscoreChocorrol)
            ApplicationManager.HighscoreChocorrol = score;
        else if (world == "Skate" && score > ApplicationManager.HighscoreSkate)
            ApplicationManager.HighscoreSkate = score;

        if (starsObtained == 3)
        {
            // Three stars only raise progress, never lower it. Barritas sets it to at least 1 and
            // Pinguinos to at least 3; other worlds leave it as it is.
            if (world == "Barritas" && ApplicationManager.Progress < 1)
                ApplicationManager.Progress = 1;
            else if (world == "Pinguinos" && ApplicationManager.Progress < 3)
                ApplicationManager.Progress = 3;
        }
        ApplicationManager.instance.Save();
    }
}
