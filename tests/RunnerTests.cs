/*
 * Plays the runner worlds frame by frame, placing pickups and obstacles by hand and reading the
 * player, bars, score and points after each stretch of time. Most tests call ClearPickups so only
 * the pickups they tag or move can be met. The timings assume the player starts near x 0 and moves
 * forward by itself. Keys go in through Input.keysDown and keysHeld and swipes through Pointer.
 * Engine.Reset between halves of a test restarts the world while PlayerPrefs values such as the
 * high score remain.
 */
using UnityEngine;
using Xunit;

public class RunnerTests : GameTest
{
    static Character Player { get { return GameManager.mainCharacter; } }

    /// <summary>
    /// Returns the name of the clip the object's tk2dSpriteAnimator is playing, or null when no
    /// clip is current. Several tests use that null on HealthBar to show health never changed.
    /// </summary>
    static string Clip(string animated)
    {
        tk2dSpriteAnimationClip clip = Find(animated).GetComponent<tk2dSpriteAnimator>().CurrentClip;
        return clip == null ? null : clip.name;
    }

    /// <summary>
    /// Moves the object along x only, keeping its y and setting z to 0. It retags it when a tag is
    /// given, and the tag decides which kind of pickup or hazard it acts as in these tests.
    /// </summary>
    static void Place(string name, float x, string tag = null)
    {
        GameObject go = Find(name);
        go.transform.position = new Vector3(x, go.transform.position.y, 0);
        if (tag != null)
            go.tag = tag;
    }

    /// <summary>
    /// Deactivates Pickup(from) through Pickup35, so the scene must hold Pickup0 to Pickup35. A
    /// from of 0 clears every pickup.
    /// </summary>
    static void ClearPickups(int from)
    {
        for (int i = from; i < 36; i++)
            Find("Pickup" + i).SetActive(false);
    }

    [Fact]
    public void RunFromTheStoreCollectsEachKindOfPickupAndLosesHealthOnObstacles()
    {
        // With startWithStore the run waits in the store, so after a second the player is still at
        // x 0 to one decimal.
        GameManager.startWithStore = true;
        Load("Barritas");
        Assert.True(Shown("PopupPowerupStore"));
        // Pickups 0 to 3 get one kind each. Pickup4 becomes health at x 14, beyond the box at x
        // 10, so the damage comes first and the heal after.
        string[] kinds = { "DashFragment", "LevelCompletionFragment", "Gansipoint", "UnlockSkate" };
        for (int i = 0; i < kinds.Length; i++)
            Find("Pickup" + i).tag = kinds[i];
        Place("Pickup4", 14, "Health");
        Place("Box", 10);
        ClearPickups(5);
        Run(1);
        Assert.Equal(0, Player.transform.position.x, 1);

        Click("StartGameBtn");
        Assert.Equal(GameState.OnGame, GameManager.currentGameState);
        Assert.True(Heard("Music: BarritasTheme"));
        // Health drops to 4 at the box by 1.3 s and returns to 5 at the later pickup. The single
        // Gansipoint and ticket come from the tagged pickups.
        Run(1.3f);
        Assert.Equal("Health4", Clip("HealthBar"));
        Run(0.5f);
        Assert.Equal("Health5", Clip("HealthBar"));
        Assert.Equal("110", Text("Score"));
        Assert.Equal(1, ApplicationManager.Gansipoints);
        Assert.Equal(1, ApplicationManager.TicketsToSolvimex);
        Assert.True(Player.transform.position.x > 14);
    }

    [Fact]
    public void FullBarDashesThroughObstaclesUntilItDrains()
    {
        // At upgrade level 1 the powerup bar is full within 0.3 s, so Space starts a dash right
        // away.
        PlayerPrefs.SetInt("CurrentUpgradeLevel", 1);
        Load("Barritas");
        ClearPickups(0);
        Place("Box", 6);
        Run(0.3f);
        Assert.Equal("PowerupFull", Clip("PowerUpBar"));

        Input.keysDown.Add(KeyCode.Space);
        Run(0);
        Assert.True(Player.isDashing);
        Assert.True(Heard("Sound: BarritasDash"));
        // A debris piece keeps the turn of an earlier burst; it still flies forward and falls.
        GameObject debris = Find("Box").GetComponentsInChildren<DestructibleObjectParticle>(true)[0].gameObject;
        debris.transform.eulerAngles = new Vector3(0, 0, 180);
        // Waits up to 30 frames for the box to burst and switch its debris on. A tenth of a second
        // later the debris must be past x 6.3, ahead of the box at 6, despite its 180 degree turn.
        for (int i = 0; i < 30 && !debris.activeSelf; i++)
            Run(0);
        Run(0.1f);
        Assert.True(debris.transform.position.x > 6.3f);
        // Within 1.6 s the debris is off and the box collider is disabled, and no health clip ever
        // played. After 9.5 s more the dash has drained and the bar shows not full.
        Run(1.6f);
        Assert.False(debris.activeSelf);
        Assert.False(Find("Box").GetComponent<BoxCollider>().enabled);
        Assert.Null(Clip("HealthBar"));
        Run(9.5f);
        Assert.False(Player.isDashing);
        Assert.Equal("PowerupNotFull", Clip("PowerUpBar"));
    }

    [Fact]
    public void UpgradeLevelThreeDoublesPickupsAndSlowsTheDrainDuringADash()
    {
        // At level 3 the box and cone take health to 3 within 0.7 s. During the dash the one
        // health pickup restores it to 5 and the one Gansipoint counts 2. The dash is still
        // running 9 s after Space.
        PlayerPrefs.SetInt("CurrentUpgradeLevel", 3);
        Load("Barritas");
        ClearPickups(2);
        Place("Box", 2.5f);
        Place("Cone", 4.5f);
        Place("Pickup0", 9, "Health");
        Place("Pickup1", 11, "Gansipoint");
        Run(0.7f);
        Assert.Equal("Health3", Clip("HealthBar"));

        Input.keysDown.Add(KeyCode.Space);
        Run(1.5f);
        Assert.Equal("Health5", Clip("HealthBar"));
        Assert.Equal(2, ApplicationManager.Gansipoints);
        Run(7.5f);
        Assert.True(Player.isDashing);
    }

    [Fact]
    public void InstaDeathZoneDrainsAllHealthUnlessDashing()
    {
        // A cone tagged InstaDeathZone kills within a second, empties the bar and logs Die exactly
        // once. After a reset at level 1 with Space pressed from the start, the dash carries the
        // player past it alive and disables its collider.
        Load("Barritas");
        ClearPickups(0);
        Place("Cone", 4, "InstaDeathZone");
        Run(1);
        Assert.True(Player.isDead);
        Assert.Equal("Health0", Clip("HealthBar"));
        Assert.Single(Engine.Log, "Sound: Die");

        Engine.Reset();
        PlayerPrefs.SetInt("CurrentUpgradeLevel", 1);
        Load("Barritas");
        ClearPickups(0);
        Place("Cone", 4, "InstaDeathZone");
        Input.keysDown.Add(KeyCode.Space);
        Run(1);
        Assert.False(Player.isDead);
        Assert.False(Find("Cone").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void DeathShowsTheStarsAndTheSaveKeepsOnlyAHigherScore()
    {
        Load("Barritas");
        // Six completion fragments give three stars before the pipe at x 14 ends the run and hides
        // the pause button. The end popup follows 1.5 s later, and the win, the third star and
        // HIGH SCORE: 300 appear 2 s after that.
        for (int i = 0; i < 6; i++)
            Find("Pickup" + i).tag = "LevelCompletionFragment";
        ClearPickups(6);
        Place("Pipe", 14);
        Run(2.5f);
        Assert.Equal(3, GameManager.starsObtained);
        Assert.Equal(GameState.GameEnded, GameManager.currentGameState);
        Assert.False(Shown("PauseBtn"));
        Run(1.5f);
        Assert.True(Shown("PopupEndGame"));
        Run(2);
        Assert.True(Shown("Star3") && Shown("Win"));
        Assert.Equal("HIGH SCORE: 300", Text("HighScore"));

        // The second run starts at Progress 1 and dies early at a pipe at x 3. Its lower score
        // leaves 300 both in ApplicationManager and in PlayerPrefs.
        Engine.Reset();
        Load("Barritas");
        Assert.Equal(1, ApplicationManager.Progress);
        ClearPickups(0);
        Place("Pipe", 3);
        Run(4);
        Assert.True(Shown("Lose"));
        Assert.Equal(300, ApplicationManager.HighscoreBarritas);
        Assert.Equal(300, PlayerPrefs.GetInt("HighscoreBarritas"));
    }

    [Fact]
    public void StoreSellsTheNextTierForPoints()
    {
        // With 250 points the second tier shows as not available and clicking it spends nothing.
        // The first tier costs 100, sets upgradeLevel 1 and changes both buttons' sprites, so the
        // second becomes buyable only as the next step.
        PlayerPrefs.SetInt("Gansipoints", 250);
        GameManager.startWithStore = true;
        Load("Barritas");
        Run(0);
        Assert.Equal("miraria_wallpapers_notavailable-01", Find("StoreButton2").GetComponent<tk2dSprite>().spriteName);
        Click("StoreButton2");
        Assert.Equal(250, ApplicationManager.Gansipoints);

        Click("StoreButton1");
        Assert.Equal(150, PlayerPrefs.GetInt("Gansipoints"));
        Assert.Equal(1, GameManager.upgradeLevel);
        Assert.Equal("150", Text("Gansipoints"));
        Assert.Equal("miraria_ready_button_added", Find("StoreButton1").GetComponent<tk2dSprite>().spriteName);
        Assert.Equal("miraria_button_add_locked", Find("StoreButton2").GetComponent<tk2dSprite>().spriteName);
    }

    [Fact]
    public void PauseFreezesTheRunAndRestartReloadsTheWorld()
    {
        Load("Barritas");
        Run(0.5f);
        Click("PauseBtn");
        // While paused, a second of frames leaves x unchanged. After unpausing the player moves
        // on. Restart logs a second Barritas load and the ambient music, and the new run moves
        // forward from the start.
        float x = Player.transform.position.x;
        Run(1);
        Assert.Equal(x, Player.transform.position.x);
        Assert.True(Shown("PopupPause"));

        Click("UnpauseBtn");
        Run(0.5f);
        Assert.True(Player.transform.position.x > x);

        Click("PauseBtn");
        Click("RestartBtn");
        Assert.Equal(2, Engine.Log.FindAll(l => l == "scene Barritas").Count);
        Assert.True(Heard("Music: BarritasAmbiente"));
        Run(0.5f);
        Assert.True(Player.transform.position.x > 0);
    }

    [Fact]
    public void SkaterDoesBothTricksBySwiping()
    {
        // In Skate a swipe from y 300 up to 500 does one trick for 2 points and a score of 50. A
        // left swipe from x 600 to 400 does the other, adding 5 points and 150 score, and neither
        // costs health.
        Load("Skate");
        ClearPickups(0);
        Run(0.5f);
        Pointer(600, 300, true);
        Pointer(600, 500, false);
        Run(0.6f);
        Assert.Equal(2, ApplicationManager.Gansipoints);
        Assert.Equal("50", Text("Score"));

        Run(0.5f);
        Pointer(600, 300, true);
        Pointer(400, 300, false);
        Run(0.7f);
        Assert.Equal(7, ApplicationManager.Gansipoints);
        Assert.Equal("200", Text("Score"));
        Assert.Null(Clip("HealthBar"));
    }

    [Fact]
    public void RunnerJumpsOntoThePlatformAndADownSwipeDropsThroughIt()
    {
        Load("Barritas");
        ClearPickups(0);
        // Holding Up at 2.6 s lands the player on the platform at y 2.6. A down swipe from y 500
        // to 300 drops it back to y 0.5 within 0.3 s.
        Run(2.6f);
        Input.keysDown.Add(KeyCode.UpArrow);
        Input.keysHeld.Add(KeyCode.UpArrow);
        Run(1.4f);
        Assert.Equal(2.6f, Player.transform.position.y, 1);

        Pointer(600, 500, true);
        Pointer(600, 300, false);
        Run(0.3f);
        Assert.Equal(0.5f, Player.transform.position.y, 1);
    }

    [Fact]
    public void TutorialShowsItsTextWarpsBackFromThePitAndAJumpGoesOn()
    {
        // The tutorial popup and its pit text appear by 1.2 s. Falling into the pit plays Die but
        // warps the player back alive to between x 18.5 and 20. A jump then closes the popup, sets
        // tutorialIndex to 1 and lands on ground at y 0.5.
        Load("Pinguinos");
        Run(1.2f);
        Assert.True(Shown("PopupTutorial"));
        Assert.True(Heard("TutorialText: Jump over the pit!"));
        Run(1.4f);
        Assert.True(Heard("Sound: Die"));
        Assert.False(Player.isDead);
        Assert.InRange(Player.transform.position.x, 18.5f, 20);

        Input.keysDown.Add(KeyCode.UpArrow);
        Run(1);
        Assert.False(Shown("PopupTutorial"));
        Assert.Equal(1, GameManager.tutorialIndex);
        Assert.Equal(0.5f, Player.transform.position.y, 1);
    }

    [Fact]
    public void FlyerClimbsWhileHeldAndFallsWhenReleased()
    {
        Load("Chocorrol");
        Run(0.5f);
        // Holding the mouse for two seconds raises the flyer to y 3.1. Releasing lets it fall for
        // 0.5 s to somewhere between its starting height and 3.
        float ground = Player.transform.position.y;
        Input.mouseHeld[0] = true;
        Run(2);
        Assert.Equal(3.1f, Player.transform.position.y, 1);

        Input.mouseHeld[0] = false;
        Run(0.5f);
        Assert.InRange(Player.transform.position.y, ground, 3);
    }

    [Fact]
    public void LevelBarGivesStarsAtItsThresholds()
    {
        Load("Barritas");
        // Fractions pair with the stars expected: 0.33 gives 0 and 0.34 gives 1, 0.66 stays at 1
        // and 0.67 gives 2, and 0.99 stays at 2 while only a full bar gives 3. The bar left full
        // also puts difficulty at IMPOSSIBLE.
        float[] fractions = { 0.33f, 0.34f, 0.66f, 0.67f, 0.99f, 1 };
        int[] stars = { 0, 1, 1, 2, 2, 3 };
        for (int i = 0; i < fractions.Length; i++)
        {
            GameManager.levelUpBar.SetPercetage(fractions[i]);
            Assert.Equal(stars[i], GameManager.starsObtained);
        }
        Assert.Equal(Difficulty.IMPOSSIBLE, GameManager.currentDifficulty);
    }

    [Theory]
    [InlineData("Barritas", 78)]
    [InlineData("Pinguinos", 78)]
    [InlineData("Chocorrol", 67)]
    [InlineData("Skate", 0)]
    public void SeededPickupsFollowTheWorldsOdds(string world, int dashPercent)
    {
        // Seed 1234 makes the draws repeatable, and each off-and-on of Pickup0 gives it a fresh
        // tag. dash / 20.0 turns the count of 2000 draws into a percent, so 1560 dashes gives 78,
        // which must lie within 4 of the world's figure. Only in Skate is every draw a Gansipoint.
        GameManager.useSeed = true;
        GameManager.startingSeed = 1234;
        Load(world);
        GameObject pickup = Find("Pickup0");
        int dash = 0, gansipoints = 0;
        for (int i = 0; i < 2000; i++)
        {
            pickup.SetActive(false);
            pickup.SetActive(true);
            dash += pickup.tag == "DashFragment" ? 1 : 0;
            gansipoints += pickup.tag == "Gansipoint" ? 1 : 0;
        }
        Assert.InRange(dash / 20.0, dashPercent - 4, dashPercent + 4);
        Assert.Equal(world == "Skate", gansipoints == 2000);
    }
}
