// The host: does the engine's part and no more. It builds the scenes, runs frames and reads the player's
// input as lines on standard input, printing what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vuforia;

public static class Program
{
    /// <summary>
    /// Each simulated frame advances the engine by one thirtieth of a second, and wait turns
    /// seconds into a count of these frames.
    /// </summary>
    const float frameTime = 1 / 30f;

    /// <summary>
    /// Holds the last activeInHierarchy seen for each watched object, so Frames prints a line only
    /// when that state changes. An object seen for the first time prints only if it is already
    /// showing.
    /// </summary>
    static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
    /// <summary>
    /// Holds the last clip name printed for each watched animator, so a clip is reported once when
    /// it starts and not on every frame it plays.
    /// </summary>
    static Dictionary<tk2dSpriteAnimator, string> clips = new Dictionary<tk2dSpriteAnimator, string>();

    public static void Main()
    {
        Scenes.Register();
        Engine.Output = Console.WriteLine;
        // Loads the first registered scene, then runs one frame so the starting state is printed
        // before any command is read.
        Engine.LoadScene(Engine.Scenes[0]);
        Frames(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting on spaces with empty entries dropped means "  key   Space" gives two
            // words. Blank lines and lines starting with # are skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
                continue;
            if (words[0] == "quit")
                break;
            // Any exception a command throws is printed as an error line and the loop keeps
            // reading. That covers a missing argument (index out of range), a number that will not
            // parse, an unknown key and an object that Named cannot find.
            try
            {
                Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static float Number(string word)
    {
        // Parsing with the invariant culture reads "0.5" the same way whatever the system locale
        // is.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Named(string name)
    {
        // Throwing here rather than returning null lets Main print the missing name back to the
        // player as an error line.
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new ArgumentException("nothing named " + name + " is showing");
        return go;
    }

    static KeyCode Key(string name)
    {
        // Parsing ignores case, so "space" and "Space" name the same key.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    static void Command(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                // Seconds become whole frames by rounding. "wait 0.5" gives Math.Round(0.5 /
                // (1/30)) = 15 frames. "wait 0.01" gives Math.Round(0.3) = 0, so it runs nothing.
                Frames((int)Math.Round(Number(w[1]) / frameTime));
                break;
            case "frames":
                Frames(int.Parse(w[1]));
                break;
            case "key":
                // The key counts as pressed this frame and as held, one frame runs, and then it
                // leaves the held set so the next frame sees it released.
                Input.keysDown.Add(Key(w[1]));
                Input.keysHeld.Add(Key(w[1]));
                Frames(1);
                Input.keysHeld.Remove(Key(w[1]));
                break;
            case "hold":
                // hold and release only change the input sets and run no frame. The change is seen
                // at the next command that advances time, such as wait or frames.
                Input.keysDown.Add(Key(w[1]));
                Input.keysHeld.Add(Key(w[1]));
                break;
            case "release":
                Input.keysHeld.Remove(Key(w[1]));
                break;
            case "press":
                Pointer(Number(w[1]), Number(w[2]), true);
                break;
            case "lift":
                Pointer(Number(w[1]), Number(w[2]), false);
                break;
            // tap is a press frame then a lift frame at the same point. swipe presses at the first
            // point and lifts at the second, two frames in all.
            case "tap":
                Pointer(Number(w[1]), Number(w[2]), true);
                Pointer(Number(w[1]), Number(w[2]), false);
                break;
            case "swipe":
                Pointer(Number(w[1]), Number(w[2]), true);
                Pointer(Number(w[3]), Number(w[4]), false);
                break;
            case "click":
                Engine.Click(Named(w[1]));
                Frames(1);
                break;
            case "type":
                // Fills the keyboard opened by the AgeInput object and marks it done. Only the
                // second word is used, so text with spaces is cut at the first space. With no word
                // the text is empty.
                TouchScreenKeyboard keyboard = Named("AgeInput").GetComponent<AgeInput>().currentKeyboard;
                keyboard.text = w.Length > 1 ? w[1] : string.Empty;
                keyboard.done = true;
                Frames(1);
                break;
            case "target":
                // Any word other than "lost" counts as found. After one frame, every model named
                // by its index, from 0 up to RANDOM minus one, that Find returns has its world
                // position and rotation printed.
                Named(w[1]).GetComponent<TrackableBehaviour>().SetStatus(w[2] == "lost" ? TrackableBehaviour.Status.NOT_FOUND : TrackableBehaviour.Status.TRACKED);
                Frames(1);
                for (int i = 0; i < (int)Model3DNames.RANDOM; i++)
                    if (GameObject.Find(i.ToString()) is GameObject model)
                        Console.WriteLine("model " + (Model3DNames)i + " at " + model.transform.position + " turned " + model.transform.eulerAngles);
                break;
            case "call":
                // SendMessage calls the named method on the object's components with no argument.
                Named(w[1]).SendMessage(w[2]);
                Frames(1);
                break;
            case "load":
                Engine.LoadScene(w[1]);
                Frames(1);
                break;
            default:
                // Any word that matches no command prints this list, so a typo gives usage rather
                // than an error.
                Console.WriteLine("commands: wait S, frames N, key K, hold K, release K, press X Y, lift X Y, tap X Y, swipe X1 Y1 X2 Y2, click NAME, type TEXT, target NAME found|lost, call NAME METHOD, load SCENE, quit");
                break;
        }
    }

    /// <summary>The pointer goes down or up at a screen point, for one frame.</summary>
    static void Pointer(float x, float y, bool down)
    {
        // The pointer is button 0. Its position and held state are set, the down or up flag is
        // raised, and one frame runs.
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseHeld[0] = down;
        (down ? Input.mouseDown : Input.mouseUp)[0] = true;
        Frames(1);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(frameTime);
            // ToList takes a copy before iterating. Where(g => g) uses Unity's bool conversion to
            // skip watched objects that have already been destroyed.
            foreach (GameObject go in Scenes.Watched.Where(g => g).ToList())
            {
                bool now = go.activeInHierarchy;
                // With a recorded state, a line prints only on a change. Without one, it prints
                // only if the object is showing, so an object that starts hidden stays silent
                // until it first appears.
                if (shown.TryGetValue(go, out bool before) ? before != now : now)
                    Console.WriteLine((now ? "shown " : "hidden ") + go.name);
                shown[go] = now;
            }
            foreach (tk2dSpriteAnimator anim in Scenes.WatchedClips.Where(a => a && a.CurrentClip != null).ToList())
            {
                // Animators with no current clip are skipped and keep their recorded name. If the
                // same clip starts again after a gap, it is not printed again.
                if (!clips.TryGetValue(anim, out string before) || before != anim.CurrentClip.name)
                    Console.WriteLine(anim.name + ": " + anim.CurrentClip.name);
                clips[anim] = anim.CurrentClip.name;
            }
        }
    }
}
