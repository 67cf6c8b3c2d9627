/*
 * Holds the splash scene until loading settles. It requests the logo, then checks once a second
 * starting after 3 seconds. When atlas loading is done and the logo is loaded, it goes to the next
 * scene in build order. When the atlas is done without the logo, or atlas loading failed, it shows
 * the error message and reloads this scene 7 seconds later.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour 
{
    public GameObject loadingMessage;
    public GameObject errorMessage;

    void Start()
    {
        DatabaseManager.instance.TryGetLogo();
        InvokeRepeating ("CheckLoadingDone", 3, 1);
    }

    void CheckLoadingDone()
    {
        if (AtlasLoaderManager.LoadingDone)
        {
            if (DatabaseManager.instance.logoLoaded == true)
            {
                GoToMainMenu();
            }
            else if (DatabaseManager.instance.logoLoaded == false)
            {
                LoadingFail();
            }
        }
        else if (AtlasLoaderManager.LoadingFailed)
        {
            LoadingFail();
        }
    }

    void LoadingFail()
	{
		// Stops the repeating check so the failure path runs only once.
		CancelInvoke ("CheckLoadingDone");
		Invoke("RestartScene", 7);
		loadingMessage.SetActive (false);
		errorMessage.SetActive (true);
	}

    void RestartScene()
    {
		Application.LoadLevel(Application.loadedLevel);
    }

    void GoToMainMenu()
    {
		Application.LoadLevel(Application.loadedLevel+1);
    }
}
