using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine anew on the example's scenes, in a data folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected readonly string site;
    HttpListener server;

    protected GameTest()
    {
        site = data + "-site";
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        Environment.SetEnvironmentVariable("SOCIAL_USER", null);
        Engine.Reset();
        Scenes.Register();
        Input.keysHeld.Clear();
        Input.mouseHeld[0] = false;
        AgeInput.validAge = false;
        WindowsManager.blockSharing = false;
        Models3D.unlockTrueAngle = false;
        GameManager.startWithStore = false;
        GameManager.useSeed = false;
    }

    public void Dispose()
    {
        Engine.Reset();
        if (server != null)
            server.Close();
    }

    protected void Load(string scene)
    {
        Engine.LoadScene(scene);
        Run(0);
    }

    /// <summary>Loads a scene after the splash's DatabaseManager, which the menu and the viewer read.</summary>
    protected void LoadAfterSplash(string scene)
    {
        new GameObject("DatabaseManager").AddComponent<DatabaseManager>();
        Load(scene);
    }

    /// <summary>Runs frames of 1/30 s for the time given, one frame at least.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i == 0 || i < seconds * 30; i++)
            Engine.Frame(1 / 30f);
    }

    /// <summary>Runs frames until the condition holds, for files written on a worker thread.</summary>
    protected static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            Run(0);
            System.Threading.Thread.Sleep(10);
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static void Click(string name)
    {
        Engine.Click(Find(name));
        Run(0);
    }

    protected static void Pointer(float x, float y, bool down)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld[0] = down;
        (down ? Input.mouseDown : Input.mouseUp)[0] = true;
        Run(0);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<tk2dTextMesh>().text;
    }

    protected static bool Shown(string name)
    {
        return Find(name) != null;
    }

    protected static bool Heard(string line)
    {
        return Engine.Log.Contains(line);
    }

    /// <summary>A PNG's signature and header: all the stand-in texture reads.</summary>
    protected static byte[] Png(int width, int height)
    {
        byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 0, 0, 0, 0, 0 };
        png[19] = (byte)width;
        png[23] = (byte)height;
        return png;
    }

    /// <summary>Writes the servers' folder and points http_proxy at the stand-in serving it.</summary>
    protected void Serve(Dictionary<string, object> files)
    {
        foreach (KeyValuePair<string, object> file in files)
        {
            string path = Path.Combine(site, file.Key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (file.Value is byte[] bytes)
                File.WriteAllBytes(path, bytes);
            else
                File.WriteAllText(path, (string)file.Value);
        }
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = StandInServer.Start(site, port);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
    }
}
