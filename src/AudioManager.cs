using UnityEngine;

/// <summary>
/// Lives across scenes and plays the game's sounds and music. The clip arrays are set in the scene,
/// one clip per enum value, in the enum's order.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioSource musicSource;
    public AudioSource soundSource;
    // Idle sounds share one source, so a new one cuts the last.
    public AudioSource idleSource;

    public AudioClip[] musicTracks;
    public AudioClip[] menuSounds;
    public AudioClip[] gameSounds;
    public AudioClip[] gameplayElementsSounds;
    public AudioClip[] arSounds;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        ChangeMusic(MusicTracks.MainTheme);
    }

    public void ReproduceSound(MenuSounds sound)
    {
        soundSource.PlayOneShot(menuSounds[(int)sound]);
    }

    public void ReproduceSound(GameSounds sound)
    {
        soundSource.PlayOneShot(gameSounds[(int)sound]);
    }

    public void ReproduceSound(GameplayElementsSounds sound)
    {
        soundSource.PlayOneShot(gameplayElementsSounds[(int)sound]);
    }

    public void ReproduceSound(ARSounds sound)
    {
        soundSource.PlayOneShot(arSounds[(int)sound]);
    }

    /// <summary>
    /// A clip that must be heard whole plays over the others; an idle one replaces the last idle one.
    /// </summary>
    public void ReproduceSound(AudioClip clip, bool wholeClip)
    {
        if (wholeClip)
        {
            soundSource.PlayOneShot(clip);
        }
        else
        {
            idleSource.clip = clip;
            idleSource.Play();
        }
    }

    public void ChangeMusic(MusicTracks track)
    {
        musicSource.clip = musicTracks[(int)track];
        musicSource.Play();
    }
}
