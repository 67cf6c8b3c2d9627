/*
 * Keeps one persistent object that fetches remote content. On Awake it restores the cached video
 * URL and special event from PlayerPrefs, then starts three coroutines that post different Action
 * values to the connector for the logo, the announcement and the video URL. Each reply is parsed
 * with MiniJSON and routed to success or fail handlers, which fill public fields read through
 * getters. The logo path compares a server version with a stored one and caches the PNG on disk.
 * SendRequest is a separate channel that parses with Boomlagoon JSON and always answers with
 * either the reply or a built error object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;

/**
 * How to use this protocol.
 * 
 * Create WWWForm and add a field to it which called "Action"
 * Different Action value will produce different response result.
 */
public class DatabaseManager : MonoBehaviour
{
    private const string connectorURL = "http://connector.example/miraria/ads/MirariaURLManager.php";

    public static DatabaseManager instance = null;
    /// <summary>
    /// Creating the GameObject runs Awake, which assigns instance, so callers always get a live
    /// object that can run coroutines.
    /// </summary>
    public static DatabaseManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("DatabaseManager");
                obj.AddComponent<DatabaseManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Set by SendRequestCoroutine from whether any bytes arrived, regardless of the reply's
    /// content.
    /// </summary>
    public static bool hasInternet = false;

    public delegate void DBDelegate(Dictionary<string, object> dict);

    public Sprite announcementImage;
    public string btnLink = string.Empty;
    public string videoURL = string.Empty;
    public string specialEvent = string.Empty;


    /// <summary>
    /// Null while the first logo request is pending, false after a failure; TryGetLogo retries only
    /// in the false case.
    /// </summary>
    public bool? logoLoaded = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            Init();
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // A later copy destroys itself, so only the first instance survives scene loads.
            Destroy(gameObject);
        }
    }

    void Init()
    {
        videoURL = PlayerPrefs.GetString("videoURL", string.Empty);
        specialEvent = PlayerPrefs.GetString("specialEvent", string.Empty);

        StartCoroutine(GetLogo(GetLogoSuccess, GetLogoFail));
        StartCoroutine(GetAnnouncement(GetAnnouncementSuccess, GetAnnouncementFail));
        StartCoroutine(GetVideoURL(GetVideoURLSuccess, GetVideoURLFail));
    }

    public void TryGetLogo()
    {
        if (logoLoaded == false)
        {
            StartCoroutine(GetLogo(GetLogoSuccess, GetLogoFail));
        }
    }


    public static void SendRequest(WWWForm form, Action<JSONObject> response, string specialURL = "", Dictionary<string, string> headers = null)
    {
        //This may seen weird, but to use coroutines I have to use an already active instance of the class.
        Instance.StartCoroutine(SendRequestCoroutine(form, response, specialURL, headers));
    }

    static IEnumerator SendRequestCoroutine(WWWForm form, Action<JSONObject> response, string specialURL, Dictionary<string, string> headers)
    {
        string url;

        // An empty or null specialURL falls back to the connector URL.
        if (string.IsNullOrEmpty(specialURL))
        {
            url = connectorURL;
        }
        else
        {
            url = specialURL;
        }

        WWW www;

        // With headers the form must be passed as raw bytes through form.data; without a form a
        // plain GET is sent.
        if (form != null)
        {
            if (headers == null)
                www = new WWW(url, form);
            else
                www = new WWW(url, form.data, headers);
        }
        else
        {
            if (headers == null)
                www = new WWW(url);
            else
                www = new WWW(url, null, headers);
        }
        yield return www;

        string jsonText = www.text;
        hasInternet = www.bytesDownloaded > 0;

        Debug.Log(jsonText);

        JSONObject json = JSONObject.Parse(jsonText);

        // Parse failures, transport errors and empty text all yield the same shape, status "error"
        // with data.code 0, so callers can read one set of fields.
        if (json == null || !string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(jsonText))
        {

            json = new JSONObject();

            json.Add("status", new JSONValue("error"));
            json.Add("message", new JSONValue("Connection Error."));

            JSONObject data = new JSONObject();
            data.Add("code", new JSONValue(0));
            json.Add("data", new JSONValue(data));

            if (response != null)
            {
                response(json);
            }
        }
        else
        {
            if (response != null)
            {
                response(json);
            }
        }
        www.Dispose();
    }

    IEnumerator GetAnnouncement(DBDelegate success, DBDelegate fail)
    {
        WWWForm form = new WWWForm();
        form.AddField("Action", "getAnnouncementAndroid");

        WWW www = new WWW(connectorURL, form);
        yield return www;

        try
        {
            // The try also covers the handlers: a non-object reply gives a null dict, the success
            // handler then throws on indexing, and the catch calls fail(null), so a bad reply can
            // reach both handlers.
            Dictionary<string, object> dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;

            if (string.IsNullOrEmpty(www.error))
            {
                success(dict);
            }
            else
            {
                fail(dict);
            }
        }
        catch
        {
            fail(null);
        }

        www.Dispose();
    }

    IEnumerator GetVideoURL(DBDelegate success, DBDelegate fail)
    {
        WWWForm form = new WWWForm();
        form.AddField("Action", "getVideoURLAndroid");

        WWW www = new WWW(connectorURL, form);
        yield return www;

        try
        {
            Dictionary<string, object> dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;

            if (string.IsNullOrEmpty(www.error))
            {
                success(dict);
            }
            else
            {
                fail(dict);
            }
        }
        catch
        {
            fail(null);
        }

        www.Dispose();
    }

    IEnumerator GetLogo(DBDelegate success, DBDelegate fail)
    {
        WWWForm form = new WWWForm();
        form.AddField("Action", "getLogo");

        WWW www = new WWW(connectorURL, form);
        yield return www;

        try
        {
            Dictionary<string, object> dict = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;

            if (string.IsNullOrEmpty(www.error))
            {
                success(dict);
            }
            else
            {
                fail(dict);
            }
        }
        catch
        {
            fail(null);
        }

        www.Dispose();
    }


    public Sprite GetAnnouncementImage()
    {
        return announcementImage;
    }

    public string GetAnnouncementLink()
    {
        return btnLink;
    }

    public string GetVideoURL()
    {
        return videoURL;
    }

    public string GetSpecialEvent()
    {
        return specialEvent;
    }

    void GetAnnouncementSuccess(Dictionary<string, object> dict)
    {
        // Both keys must exist; a missing one throws KeyNotFoundException and lands in
        // GetAnnouncement's catch.
        btnLink = dict["link_url"].ToString();
        StartCoroutine(LoadAnnouncement(dict["image_url"].ToString()));
    }

    IEnumerator LoadAnnouncement(string imageUrl)
    {
        var www = new WWW(imageUrl);

        yield return www;

        if(string.IsNullOrEmpty(www.error))
        {
            var texture = www.texture;
            // The sprite stays null until this download succeeds, which is what keeps the
            // announcement button hidden.
            announcementImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
    }

    void GetVideoURLSuccess(Dictionary<string, object> dict)
    {
        videoURL = dict["link_url"].ToString();
        specialEvent = dict["special_event"].ToString();

        // Cached so that the next launch's Init has these values before the request returns.
        PlayerPrefs.SetString("videoURL", videoURL);
        PlayerPrefs.SetString("specialEvent", specialEvent);
    }

    void GetAnnouncementFail(Dictionary<string, object> dict)
    {
        print("Announcement failed to load");
    }

    void GetVideoURLFail(Dictionary<string, object> dict)
    {
        print("VideoURL failed to load");
    }

    void GetLogoSuccess(Dictionary<string, object> dict)
    {
        // Example: server version 3, stored 2, so download; stored 3 with logo.png present sets
        // logoLoaded true without downloading; stored 3 but file missing downloads anyway. A
        // non-numeric version throws and ends in GetLogoFail.
        int version = int.Parse(dict["version"].ToString());

        if(version > PlayerPrefs.GetInt("logoVersion", 0))
        {
            StartCoroutine(LoadLogoImage(dict["image_url"].ToString(), version));
        }
        else
        {
            if (TryLoadLocalLogo())
            {
                logoLoaded = true;
            }
            else
            {
                StartCoroutine(LoadLogoImage(dict["image_url"].ToString(), version));
            }
        }
    }

    void GetLogoFail(Dictionary<string, object> dict)
    {
        // dict is null when the failure came from the catch block.
        print("New logo failed to load " + dict);
        logoLoaded = false;
    }

    /// <summary>
    /// Only checks that stored bytes exist; it does not decode them or build a sprite.
    /// </summary>
    bool TryLoadLocalLogo()
    {
        byte[] data = (byte[])FilesIOManager.Load("main/", "logo.png");

        if (data != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    IEnumerator LoadLogoImage(string imageUrl, int version)
    {
        var www = new WWW(imageUrl);

        yield return www;

        // Each read of www.texture makes a new texture, so it is read once and destroyed once saved.
        var texture = string.IsNullOrEmpty(www.error) ? www.texture : null;
        if (texture != null)
        {
            FilesIOManager.Save("main/", "logo.png", texture.EncodeToPNG());
            Destroy(texture);
            // The version is stored only after the file is saved, so a failed download keeps the
            // old version and is retried on the next launch.
            PlayerPrefs.SetInt("logoVersion", version);
            PlayerPrefs.Save();
            print("New Logo downloaded");
            logoLoaded = true;
        }
        else
        {
            logoLoaded = false;
        }
    }

}
