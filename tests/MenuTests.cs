/*
 * Covers the main menu and the viewer's share buttons. It checks world selection gated by Progress
 * and tickets, the wallpaper store and two-press data erase, and the music change when leaving the
 * viewer. It also checks the age check, confirmation and daily reward around sharing. PlayerPrefs
 * are set before LoadAfterSplash so the scene starts from them, and the SOCIAL_USER environment
 * variable decides whether sign-in finds a user.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void WorldSelectUnlocksFromProgressAndTicketsAndLoadsTheWorldThroughItsIntroOrLoader()
    {
        // Progress 1 with 10 tickets: two seconds after the selector opens, Progress has risen to
        // 2. Chocorrol leaves the menu in place, while Pinguinos goes through PinguinosLoader and
        // opens with the powerup store.
        PlayerPrefs.SetInt("Progress", 1);
        PlayerPrefs.SetInt("TicketsToSolvimex", 10);
        LoadAfterSplash("MainMenu");
        Click("WorldSelector_btn");
        Run(2);
        Assert.Equal(2, ApplicationManager.Progress);
        Click("Chocorrol");
        Run(1.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Click("Pinguinos");
        Run(1.5f);
        Assert.True(Heard("scene PinguinosLoader"));
        Assert.Equal("Pinguinos", Application.loadedLevelName);
        Assert.True(Shown("PopupPowerupStore"));

        // Progress 3 plus a skate intro image already in data removes the Pinguinos lock at once
        // and, after two seconds, raises Progress to 4. Choosing Skate spends all 10 tickets,
        // shows 0/10 and passes through SkateIntro.
        ApplicationManager.Progress = 3;
        Directory.CreateDirectory(Path.Combine(data, "worldintros"));
        File.WriteAllBytes(Path.Combine(data, "worldintros", "skate.png"), Png(1, 1));
        Load("MainMenu");
        Click("WorldSelector_btn");
        Assert.False(Shown("PinguinosLock"));
        Run(2);
        Assert.Equal(4, ApplicationManager.Progress);
        Click("Skate");
        Assert.Equal(0, ApplicationManager.TicketsToSolvimex);
        Assert.Equal("0/10", Text("Tickets"));
        Run(1.5f);
        Assert.True(Heard("scene SkateIntro"));
        Assert.Equal("Skate", Application.loadedLevelName);
    }

    [Fact]
    public void EraseDataAsksOnceAndWallpapersCostPoints()
    {
        // Going from 600 to 100 points means this wallpaper costs 500. The label updates at once
        // and its link is logged as opened.
        PlayerPrefs.SetInt("Gansipoints", 600);
        PlayerPrefs.SetInt("Progress", 3);
        LoadAfterSplash("MainMenu");
        Click("WallpapersStore_btn");
        Click("BuyWallpaper1");
        Assert.Equal(100, PlayerPrefs.GetInt("Gansipoints"));
        Assert.Equal("100", Text("Gansipoints"));
        Assert.True(Heard("open http://wallpapers.example/wpaper/450wallpaper1028x768.jpg?id=388"));

        // The first erase press only shows the confirmation, which is gone again by 5.5 s. The
        // next press therefore erases nothing, and only a press while the confirmation shows
        // resets points and Progress to 0.
        Click("Settings_btn");
        Click("EraseData_btn");
        Assert.True(Shown("EraseConfirm"));
        Run(5.5f);
        Assert.False(Shown("EraseConfirm"));
        Click("EraseData_btn");
        Assert.Equal(100, ApplicationManager.Gansipoints);
        Click("EraseData_btn");
        Assert.True(Shown("DataErased"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gansipoints"));
        Assert.Equal(0, PlayerPrefs.GetInt("Progress"));
    }

    [Fact]
    public void LeavingTheViewerPutsTheMainThemeBack()
    {
        LoadAfterSplash("MainMenu");
        Click("TatooScreen_btn");
        Assert.Equal("MirariaEye", Application.loadedLevelName);
        Assert.True(Heard("Music: Halloween"));
        // The log is cleared so the music check below sees only what leaving the viewer plays.
        Engine.Log.Clear();
        Click("ExitAR_btn");
        Run(0);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(Heard("Music: MainTheme"));
    }

    /// <summary>
    /// Opens the age field, puts the year into its keyboard and marks it done. It runs a frame so
    /// AgeInput reads the text, then presses accept.
    /// </summary>
    void TypeYear(string year)
    {
        Click("AgeInput");
        TouchScreenKeyboard keyboard = Find("AgeInput").GetComponent<AgeInput>().currentKeyboard;
        keyboard.text = year;
        keyboard.done = true;
        Run(0);
        Click("AgeAccept");
    }

    [Fact]
    public void SharingAsksTheAgeOnceConfirmsPostsAndPaysOnceADay()
    {
        // With SOCIAL_USER set, sign-in succeeds and no input blocker appears. An empty year,
        // letters and next year are each refused with the same message. 1990 closes the age
        // window, and within 0.2 s the share question appears.
        Environment.SetEnvironmentVariable("SOCIAL_USER", "ana");
        LoadAfterSplash("MirariaEye");
        Assert.False(Shown("InputBlocker"));
        Click("Screenshot_btn");
        Assert.Equal(1280, TakeScreenshot.imageTaken.width);

        Click("FacebookShare_btn");
        foreach (string bad in new[] { "", "abc", (DateTime.Now.Year + 1).ToString() })
        {
            TypeYear(bad);
            Assert.Equal("Please input a valid year.", Text("AgeMessage"));
        }
        TypeYear("1990");
        Assert.False(Shown("AgeWindowPanel"));
        Run(0.2f);
        Assert.Equal("Do you want to share the picture?", Text("WindowMessage"));
        Click("Yes");
        Assert.True(Heard("share facebook Miraria Eye screenshot! #Mirariaworld with picture"));
        Assert.Equal("Posting complete", Text("WindowMessage"));
        // The first share pays 100 points about two seconds after posting. A second share to the
        // same place that day only repeats the once-per-day message, while the other service still
        // pays, reaching 200.
        Run(2.1f);
        Assert.Equal(100, ApplicationManager.Gansipoints);

        Click("FacebookShare_btn");
        Run(0.2f);
        Click("Yes");
        Run(2.1f);
        Assert.Equal("You can only get the reward once per day.", Text("WindowMessage"));
        Click("TwitterShare_btn");
        Run(0.2f);
        Click("Yes");
        Run(2.1f);
        Assert.Equal(200, PlayerPrefs.GetInt("Gansipoints"));
    }

    [Fact]
    public void ChildIsBlockedAndSignInFailsWithoutAUserUntilARetry()
    {
        // Without SOCIAL_USER the viewer opens blocked behind the login error. A birth year eight
        // years back sets blockSharing. After that, sharing skips the age window, explains
        // children may not share and never logs a share. Setting SOCIAL_USER and pressing retry
        // signs in and removes both blockers.
        LoadAfterSplash("MirariaEye");
        Assert.True(Shown("InputBlocker") && Shown("LoginError"));

        Click("TwitterShare_btn");
        TypeYear((DateTime.Now.Year - 8).ToString());
        Assert.True(WindowsManager.blockSharing);
        Click("Accept");
        Click("FacebookShare_btn");
        Assert.False(Shown("AgeWindowPanel"));
        Assert.StartsWith("Children are not allowed", Text("WindowMessage"));
        Run(3);
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("share"));

        Environment.SetEnvironmentVariable("SOCIAL_USER", "ana");
        Click("Retry_btn");
        Assert.True(Heard("signed in ana"));
        Assert.False(Shown("LoginError") || Shown("InputBlocker"));
    }
}
