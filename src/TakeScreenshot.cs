using System.Collections;
using UnityEngine;

/// <summary>
/// The AR viewer's camera button: takes the picture that the share buttons post.
/// </summary>
public class TakeScreenshot : MonoBehaviour
{
    public static Texture2D imageTaken;

    void OnMouseDown()
    {
        StartCoroutine(Take());
    }

    IEnumerator Take()
    {
        // The picture follows this frame's rendering.
        yield return new WaitForEndOfFrame();
        imageTaken = FacebookShareButtonGameplay.GetTextureFromCamera(Camera.main);
        AudioManager.instance.ReproduceSound(MenuSounds.CameraClick);
    }
}
