using UnityEngine;

/// <summary>
/// Puts the main theme back when the menu opens on the way back from the AR viewer.
/// </summary>
public class MainMenuManager : MonoBehaviour
{
    public static bool fromMirariaEye = false;

    void Start()
    {
        if (fromMirariaEye)
            AudioManager.instance.ChangeMusic(MusicTracks.MainTheme);
        fromMirariaEye = false;
    }
}
