using UnityEngine;

/// <summary>
/// Loads the image files the splash scene lists; SplashScreen waits on LoadingDone and LoadingFailed.
/// </summary>
public class AtlasLoaderManager : MonoBehaviour
{
    public static bool LoadingDone;
    public static bool LoadingFailed;

    public string route;
    public string[] filenames;

    int loaded;

    void Awake()
    {
        LoadingDone = false;
        LoadingFailed = false;
    }

    void Start()
    {
        if (filenames.Length == 0)
            LoadingDone = true;
        foreach (string filename in filenames)
            ImagesLoader.GetImage(route, filename, gameObject, ImageLoaded);
    }

    void ImageLoaded(Texture2D image)
    {
        if (image == null)
            LoadingFailed = true;
        else if (++loaded == filenames.Length)
            LoadingDone = true;
    }
}
