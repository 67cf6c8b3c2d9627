// Stand-in for the social plug-in (Facebook sign-in and sharing to Facebook and Twitter), with no network.
// It signs in the user that the SOCIAL_USER setting names, and fails when none is named. A share is
// reported (message and whether a picture came with it) and succeeds only for a signed-in user.
using System;
using UnityEngine;

namespace SA.Pattern
{
    public static class Singleton<T> where T : MonoBehaviour, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    UnityEngine.Object.DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }
    }
}

namespace Facebook
{
    public class FB_PostResult
    {
        public bool IsSucceeded;
    }
}

namespace Prime31
{
    /// <summary>The namespace of the plug-in's older API; the game calls nothing in it.</summary>
    public interface IPrime31
    {
    }
}

namespace SPSocial
{
    /// <summary>The namespace of the plug-in's sharing API; SPShareUtility stands in the global one.</summary>
    public interface ISPSocial
    {
    }
}

public class FB_UserInfo
{
    public string Id;
    public string Name;
}

public class FB_Result
{
    public string Error;
}

public class SPFacebook : MonoBehaviour
{
    public static Action OnInitCompleteAction = delegate { };
    public static Action<FB_Result> OnAuthCompleteAction = delegate { };
    public static Action<FB_Result> OnUserDataRequestCompleteAction = delegate { };
    public static Action<Facebook.FB_PostResult> OnPostingCompleteAction = delegate { };

    public bool IsInited { get; private set; }
    public bool IsLoggedIn { get; private set; }
    public FB_UserInfo userInfo { get; private set; }

    public void Init()
    {
        IsInited = true;
        OnInitCompleteAction();
    }

    public void Login()
    {
        string user = Environment.GetEnvironmentVariable("SOCIAL_USER");
        IsLoggedIn = !string.IsNullOrEmpty(user);
        userInfo = IsLoggedIn ? new FB_UserInfo { Id = user, Name = user } : null;
        Engine.Report(IsLoggedIn ? "signed in " + user : "sign-in failed");
        OnAuthCompleteAction(new FB_Result { Error = IsLoggedIn ? null : "no user" });
    }

    public void LoadUserData()
    {
        OnUserDataRequestCompleteAction(new FB_Result { Error = IsLoggedIn ? null : "not signed in" });
    }

    public void Logout()
    {
        IsLoggedIn = false;
        userInfo = null;
    }
}

public static class SPShareUtility
{
    public static void FacebookShare(string message, Texture2D image = null)
    {
        Engine.Report("share facebook " + message + (image != null ? " with picture" : string.Empty));
        SPFacebook.OnPostingCompleteAction(new Facebook.FB_PostResult { IsSucceeded = SA.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn });
    }

    public static void TwitterShare(string message, Texture2D image)
    {
        Engine.Report("share twitter " + message + (image != null ? " with picture" : string.Empty));
    }
}
