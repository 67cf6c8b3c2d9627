/*
 * Drives the AR viewer scene by faking target tracking and pointer input. It checks which model
 * appears, what a tap or swipe sets on that model's Animator, where the logo target leads, and how
 * the prize scene reacts to each server answer. Each test loads MirariaEye after the
 * DatabaseManager that LoadAfterSplash adds. Every tracking change goes through Target, so one
 * frame always runs before the next assertion.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;
using Xunit;

public class ARTests : GameTest
{
    /// <summary>
    /// Maps found to TRACKED and anything else to NOT_FOUND on the named object's
    /// TrackableBehaviour. It then runs a single frame so per-frame scripts have reacted before the
    /// caller asserts.
    /// </summary>
    static void Target(string name, bool found)
    {
        Find(name).GetComponent<TrackableBehaviour>().SetStatus(found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
        Run(0);
    }

    [Fact]
    public void TargetsShowOneModelAtATimeAndTapsAndSwipesReachIt()
    {
        // Both targets are reported, but only the object named 0 exists and 1 does not. So the
        // model shown is the one from the first target tracked.
        LoadAfterSplash("MirariaEye");
        Target("ZOMBIE", true);
        Target("EYE", true);
        Assert.NotNull(Find("0"));
        Assert.Null(Find("1"));

        // A press and release at the same point acts as a tap and sets SacarOjo. After 0.2 s,
        // which is six frames of 1/30 s, the flag is clear again.
        Pointer(640, 396, true);
        Pointer(640, 396, false);
        Assert.True(Find("0").GetComponent<Animator>().GetBool("SacarOjo"));
        Run(0.2f);
        Assert.False(Find("0").GetComponent<Animator>().GetBool("SacarOjo"));

        // Losing ZOMBIE removes object 0, and reporting EYE again brings up object 1. A press at x
        // 640 released at x 500 on the same y moves 140 to the left and sets SwipeLeft.
        Target("ZOMBIE", false);
        Assert.Null(Find("0"));
        Target("EYE", true);
        Pointer(640, 324, true);
        Pointer(500, 324, false);
        Assert.True(Find("1").GetComponent<Animator>().GetBool("SwipeLeft"));

        Target("EYE", false);
        Target("FRANKENSTEIN", true);
        // FRANKENSTEIN's object 5 shows at an x angle of 135 while Models3D.unlockTrueAngle is
        // false. After the flag is set and the target is lost and found again, it shows at 90.
        Assert.Equal(new Vector3(135, 0, 0), Find("5").transform.eulerAngles);
        Target("FRANKENSTEIN", false);
        Models3D.unlockTrueAngle = true;
        Target("FRANKENSTEIN", true);
        Assert.Equal(new Vector3(90, 0, 0), Find("5").transform.eulerAngles);
    }

    [Fact]
    public void LogoOpensTheVideoOrTheSpecialEvent()
    {
        // With no special event, the logo target logs an open of the video link. Once specialEvent
        // holds a scene name, the same target loads that scene, and the extra Run(0) gives the
        // load a frame.
        LoadAfterSplash("MirariaEye");
        Target("Logo", true);
        Assert.True(Heard("open https://youtu.be/jNi_kC8krwg"));
        DatabaseManager.instance.specialEvent = "Christmas";
        Target("Logo", true);
        Run(0);
        Assert.Equal("Christmas", Application.loadedLevelName);
    }

    /// <summary>
    /// Each row holds the poll file, the play file, the expected message sprite name and whether
    /// the button collider ends enabled. A null leaves that file out, so its request gets a 404.
    /// For example, a loser poll then a winner play with game_id 9 gives winMessage, an enabled
    /// button and game_id 9 saved.
    /// </summary>
    [Theory]
    [InlineData("{\"data\":{\"code\":200,\"outcome\":\"winner\"}}", null, "prevWonMessage", true)]
    [InlineData("{\"data\":{\"code\":200,\"outcome\":\"loser\"}}", "{\"data\":{\"code\":200,\"outcome\":\"winner\",\"game_id\":\"9\"}}", "winMessage", true)]
    [InlineData("{\"data\":{\"code\":500}}", "{\"data\":{\"code\":200,\"outcome\":\"loser\"}}", "loseMessage", false)]
    [InlineData("{\"data\":{\"code\":204}}", null, "errorMessage", false)]
    [InlineData("{\"data\":{\"code\":200,\"outcome\":\"loser\"}}", "{\"data\":{\"code\":401}}", "errorMessage", false)]
    [InlineData(null, null, "connectionErrorMessage", false)]
    public void PrizeVampireShowsTheServersAnswer(string poll, string play, string message, bool button)
    {
        Dictionary<string, object> files = new Dictionary<string, object>();
        if (poll != null)
            files["api/poll"] = poll;
        if (play != null)
            files["api/play"] = play;
        Serve(files);
        LoadAfterSplash("MirariaEye");
        Target("SOLVIMEX_CAJA_PRIZE", true);
        SolvimexVampiro3Manager vampire = Find("12").GetComponent<SolvimexVampiro3Manager>();
        // The message sprite is still unset 8.5 s after the target is found and is set by 9.1 s.
        // This brackets when the answer appears.
        Run(8.5f);
        Assert.Null(vampire.message.sprite);
        Run(0.6f);
        Assert.Equal(message, vampire.message.sprite.name);
        Assert.Equal(button, vampire.colliderButton.enabled);
        // game_id stays an empty string unless the play answer is a win.
        Assert.Equal(message == "winMessage" ? "9" : "", PlayerPrefs.GetString("game_id"));
    }
}
