using UnityEngine;

/// <summary>
/// The overlay shown while a share is on its way.
/// </summary>
public class LoadingShare : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
