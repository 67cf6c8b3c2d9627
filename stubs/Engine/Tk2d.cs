// Stand-in for 2D Toolkit: a sprite animator that plays named clips for the length the scene gives,
// a sprite that keeps its sprite's name and a text mesh whose committed text is reported.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A clip's data: its length in seconds, whether it loops, and the frame of its event (-1: none).</summary>
public class tk2dSpriteAnimationClip
{
    public string name;
    public float length = 1;
    public bool loop;
    public int frames = 10;
    public int eventFrame = -1;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>The clips the scene gives; the first is the default. A name not given plays for one second.</summary>
    public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();

    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    tk2dSpriteAnimationClip current;
    float clipTime;
    bool playing;
    bool eventFired;

    public bool Paused { get; private set; }
    public tk2dSpriteAnimationClip CurrentClip { get { return current; } }

    public tk2dSpriteAnimationClip DefaultClip
    {
        get { return clips.Count > 0 ? clips[0] : GetClipByName("Default"); }
    }

    public tk2dSpriteAnimationClip GetClipByName(string name)
    {
        tk2dSpriteAnimationClip clip = clips.FirstOrDefault(c => c.name == name);
        if (clip == null)
        {
            clip = new tk2dSpriteAnimationClip { name = name };
            clips.Add(clip);
        }
        return clip;
    }

    /// <summary>Plays the current clip again, or the default one when none has played.</summary>
    public void Play()
    {
        Play(current ?? DefaultClip);
    }

    public void Play(string name)
    {
        Play(GetClipByName(name));
    }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        current = clip;
        clipTime = 0;
        playing = true;
        Paused = false;
        eventFired = false;
    }

    public bool IsPlaying(string name) { return playing && current.name == name; }
    public bool IsPlaying(tk2dSpriteAnimationClip clip) { return playing && current == clip; }
    public void Pause() { Paused = true; }
    public void Resume() { Paused = false; }

    void Update()
    {
        if (!playing || Paused)
            return;
        tk2dSpriteAnimationClip clip = current;
        clipTime += Time.deltaTime;
        if (!eventFired && clip.eventFrame >= 0 && clipTime >= clip.length * clip.eventFrame / clip.frames)
        {
            eventFired = true;
            if (AnimationEventTriggered != null)
                AnimationEventTriggered(this, clip, clip.eventFrame);
        }
        if (clip == current && playing && clipTime >= clip.length)
        {
            if (clip.loop)
            {
                clipTime -= clip.length;
                eventFired = false;
            }
            else
            {
                playing = false;
                if (AnimationCompleted != null)
                    AnimationCompleted(this, clip);
            }
        }
    }
}

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = string.Empty;

    /// <summary>The text shows once committed.</summary>
    public void Commit()
    {
        Engine.Report(name + ": " + text);
    }
}
