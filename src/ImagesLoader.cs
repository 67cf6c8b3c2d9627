/*
 * Fetches a texture by route and filename, trying the local file cache first and the web second.
 * It then passes the texture to onLoad and puts it on the target's SpriteRenderer or UI Image.
 * GetImage attaches a new loader component, which StartGetImage runs. A downloaded texture is
 * saved back to the local cache before it is delivered. The component destroys itself after either
 * path, and onLoad gets null when the filename is empty or the download fails.
 */
using System.Collections;
using UnityEngine;
using System;

public class ImagesLoader : MonoBehaviour
{
    private const string baseWebURL = "http://assets.example/materials/";

    /// <summary>
    /// Holds the result between the local lookup, the download coroutine and SetImage; each
    /// component serves one request.
    /// </summary>
    private Texture2D image;

    public static void GetImage(string route, string filename, GameObject objectToLoadImage = null, Action<Texture2D> onLoad = null)
    {
        if (string.IsNullOrEmpty(filename))
        {
            if (onLoad != null)
                onLoad(null);
            return;
        }
        // With no target, the loader runs on an object of its own. Coroutines cannot run on an
        // inactive object, so nothing is attached then and onLoad is never called.
        if (objectToLoadImage == null)
            objectToLoadImage = new GameObject("ImagesLoader");
        if (objectToLoadImage.activeSelf)
            objectToLoadImage.AddComponent<ImagesLoader>().StartGetImage (route, filename, onLoad);
    }

    public void StartGetImage(string route, string filename, Action<Texture2D> onLoad)
    {
        // Resetting image before the lookup means a non-null image afterwards marks a cache hit.
        image = null;
        GetLocalImage(route, filename);

        if (image != null)
        {
            if (onLoad != null)
                onLoad(image);
            SetImage();
            Destroy(this);
            return;
        }

        // On a cache miss the rest runs as a coroutine, so onLoad is called on a later frame
        // rather than inside this call.
        StartCoroutine(GetWebImageCoroutine(route, filename, onLoad));
    }

    private IEnumerator GetWebImageCoroutine(string route, string filename, Action<Texture2D> onLoad)
    {
        // Waits for the nested download to finish before reading image.
        yield return StartCoroutine(GetImageFromURLCoroutine(route, filename));

        if (image != null)
            SaveImageToLocal(route, filename);

        if (onLoad != null)
            onLoad(image);

        SetImage();

        Destroy(this);
    }

    private void GetLocalImage(string route, string filename)
    {
        byte[] data = (byte[])FilesIOManager.Load(route, filename);
        if (data != null)
        {
            // The 0x0 size is only a starting point, because LoadImage resizes the texture to the
            // decoded data.
            image = new Texture2D(0, 0);
            image.LoadImage(data);
        }
    }

    private IEnumerator GetImageFromURLCoroutine(string route, string filename)
    {
        // EscapeUriString encodes characters such as spaces but leaves slashes, so route can
        // contain path separators.
        WWW www = new WWW(System.Uri.EscapeUriString(baseWebURL + route + filename));
        yield return www;
        // Each read of www.texture makes a new texture, so it is read once; a failed read leaves null.
        if (string.IsNullOrEmpty(www.error))
            image = www.texture;
        www.Dispose ();
    }

    private void SaveImageToLocal(string route, string filename)
    {
        // Whatever format was downloaded is re-encoded as PNG for the cache.
        FilesIOManager.Save(route, filename, image.EncodeToPNG());
    }

    private void SetImage()
    {
        if (image == null)
            return;

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // A SpriteRenderer takes precedence over a UI Image, and the sprite covers the whole
        // texture with a centred pivot. With neither component, the texture only reaches onLoad.
        if (spriteRenderer != null)
        {
            spriteRenderer.sprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f));
            return;
        }

        UnityEngine.UI.Image uiImage = GetComponent<UnityEngine.UI.Image>();
        if (uiImage != null)
        {
            uiImage.sprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f));
            return;
        }
    }

}
