/*
 * Checks downloading and local storage. It covers the splash fetching the logo, news and video
 * settings from the local server, and ImagesLoader saving images and then reusing its copy. It
 * also covers FilesIOManager round-tripping bytes and objects, and how SendRequest reports a
 * failure. Serve writes server files under site, and several tests delete them midway to show the
 * game then reads what it saved under data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

public class FilesTests : GameTest
{
    /// <summary>
    /// Keys are either Action names, answered to form posts, or paths under the site folder. The
    /// Png sizes are read back later; for example, the announcement's width of 3 is asserted.
    /// </summary>
    Dictionary<string, object> Site()
    {
        return new Dictionary<string, object>
        {
            { "getLogo", "{\"version\":\"1\",\"image_url\":\"http://assets.example/materials/main/logo.png\"}" },
            { "getAnnouncementAndroid", "{\"link_url\":\"http://news.example/\",\"image_url\":\"http://assets.example/materials/news/announcement.png\"}" },
            { "getVideoURLAndroid", "{\"link_url\":\"http://video.example/trailer\",\"special_event\":\"\"}" },
            { "materials/main/logo.png", Png(4, 2) },
            { "materials/news/announcement.png", Png(3, 3) },
            { "materials/atlases/menu.png", Png(2, 2) },
            { "materials/atlases/worlds.png", Png(2, 2) }
        };
    }

    [Fact]
    public void SplashDownloadsLogoAndNewsThenOpensTheMenu()
    {
        // Five seconds of splash against the full site end on MainMenu. By then logo.png is saved
        // under data/main, and logoVersion is 1, parsed from getLogo's version string.
        Serve(Site());
        Load("Splash");
        Run(5);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(File.Exists(Path.Combine(data, "main", "logo.png")));
        Assert.Equal(1, PlayerPrefs.GetInt("logoVersion"));
        Assert.Equal("http://video.example/trailer", DatabaseManager.instance.GetVideoURL());
        Assert.Equal("http://news.example/", DatabaseManager.instance.GetAnnouncementLink());
        Assert.Equal(3, DatabaseManager.instance.GetAnnouncementImage().texture.width);
        Assert.True(Shown("AnnouncementImage"));

        // With the logo removed from the server and the engine reset, the splash must still reach
        // the menu. The data folder, and the logo saved by the first run, are kept across the
        // reset.
        File.Delete(Path.Combine(site, "materials", "main", "logo.png"));
        Engine.Reset();
        Load("Splash");
        Run(5);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void SplashWithoutServerShowsTheErrorAndRetries()
    {
        // Serve is never called, so http_proxy still points at loopback port 9 from GameTest and
        // every request fails. By 4.5 s the error replaces the loading message, and within 7 s
        // more the splash has been loaded a second time.
        Load("Splash");
        Run(4.5f);
        Assert.True(Shown("ErrorMessage"));
        Assert.False(Shown("LoadingMessage"));
        Run(7);
        Assert.Equal(2, Engine.Log.FindAll(l => l == "scene Splash").Count);
    }

    [Fact]
    public void ImagesLoaderDownloadsOnceThenServesTheSavedCopy()
    {
        Serve(new Dictionary<string, object> { { "materials/worldintros/barritas.png", Png(5, 5) } });
        Texture2D first = null, second = null;
        SpriteRenderer shown = new GameObject("Intro").AddComponent<SpriteRenderer>();
        // The first call downloads the 5 by 5 image, calls back and sets the sprite. RunUntil
        // waits for the saved file.
        ImagesLoader.GetImage("worldintros/", "barritas.png", shown.gameObject, t => first = t);
        RunUntil(() => FilesIOManager.FileExists("worldintros/", "barritas.png"));
        Assert.Equal(5, first.width);
        Assert.NotNull(shown.sprite);

        // After the server copy is deleted, every later call must answer from the saved file. They
        // do so before any frame runs, since widths are checked straight away, and this holds even
        // without a target object. A missing image reaches no callback within 0.2 s.
        File.Delete(Path.Combine(site, "materials", "worldintros", "barritas.png"));
        ImagesLoader.GetImage("worldintros/", "barritas.png", shown.gameObject, t => second = t);
        Assert.Equal(5, second.width);
        first = null;
        ImagesLoader.GetImage("worldintros/", "barritas.png", onLoad: t => first = t);
        Assert.Equal(5, first.width);
        ImagesLoader.GetImage("worldintros/", "missing.png", shown.gameObject, t => second = t);
        Run(0.2f);
        Assert.Null(second);
    }

    [Fact]
    public void FilesKeepBytesAndObjects()
    {
        UserInfo user = new UserInfo();
        user.UpdateInfo("5", "fb5", "Ana", "t0k");
        FilesIOManager.Save("test/", "bytes", new byte[] { 1, 2, 3 });
        FilesIOManager.Save("test/", "user", user);
        // Save writes in the background, so both files are awaited before Load. Load returns null
        // for a name never saved.
        RunUntil(() => FilesIOManager.FileExists("test/", "user") && FilesIOManager.FileExists("test/", "bytes"));
        Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])FilesIOManager.Load("test/", "bytes"));
        UserInfo loaded = FilesIOManager.Load("test/", "user") as UserInfo;
        Assert.Equal("5 fb5 Ana t0k", loaded.id + " " + loaded.facebookId + " " + loaded.name + " " + loaded.token);
        Assert.Null(FilesIOManager.Load("test/", "none"));

        // SetUserInfo stores the nodos entry under the given social id. After the file is written
        // and the engine reset, id 7 is read back and the user counts as logged in.
        UserInfoManager.Instance.SetUserInfo(JSONObject.Parse("{\"nodos\":[{\"id_user\":\"7\",\"name\":\"Bea\",\"token\":\"x\"}]}"), "fb7");
        RunUntil(() => FilesIOManager.FileExists("userInfo/", "userInfo"));
        Engine.Reset();
        Assert.Equal("7", UserInfoManager.Instance.userInfo.id);
        Assert.True(UserInfoManager.Instance.IsLoggedIn());
    }

    [Fact]
    public void FailedRequestAnswersWithCodeZero()
    {
        // The host is not served and the proxy port is closed, so the request fails. The callback
        // still gets a reply within 0.2 s whose status is error and whose data.code is 0.
        JSONObject reply = null;
        DatabaseManager.SendRequest(null, r => reply = r, "http://nowhere.example/api");
        Run(0.2f);
        Assert.Equal("error", reply.TryGetString("status"));
        Assert.Equal("Connection Error.", reply.TryGetString("message"));
        Assert.Equal(0, reply.GetObject("data").GetValue("code").Number);
    }
}
