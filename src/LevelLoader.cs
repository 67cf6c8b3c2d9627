using UnityEngine;

/// <summary>
/// Held by each world's intro and loader scene: loads the world picked in world select.
/// </summary>
public class LevelLoader : MonoBehaviour
{
    void Start()
    {
        Application.LoadLevel(ApplicationManager.levelSelected);
    }
}
