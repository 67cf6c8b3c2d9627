/*
 * Keeps one persistent UserInfo record, loaded from disk through FilesIOManager on Awake and saved
 * after each change. SetUserInfo fills it from the first node of a server reply, and Logout erases
 * it, logs out of Facebook and saves.
 */
using UnityEngine;


public class UserInfoManager : MonoBehaviour {

	private static UserInfoManager instance = null;

    public UserInfo userInfo;

	public static UserInfoManager Instance{
		get{
			if (instance == null) {
				GameObject obj = new GameObject("UserInfoManager");
				obj.AddComponent<UserInfoManager>();
			}
			return instance;
		}
	}

	void Awake(){
        // No duplicate check: every new instance replaces the static reference and is kept alive.
        instance = this;
		DontDestroyOnLoad (this.gameObject);
        Load();
	}
												
    void Save()
    {
        FilesIOManager.Save("userInfo/", "userInfo", userInfo);
    }

    void Load()
    {
        // A missing file or an object of another type both fall back to a fresh UserInfo.
        object userInfoObj = FilesIOManager.Load("userInfo/", "userInfo");
        try
        {
            userInfo = userInfoObj as UserInfo;

            if(userInfo == null)
            {
                userInfo = new UserInfo();
            }
        }
        catch
        {
            userInfo = new UserInfo();
        }
    }

    public void SetUserInfo(Boomlagoon.JSON.JSONObject response, string fbID)
    {     
        // Expects a "nodos" array with at least one element; absent fields become empty strings.
        Boomlagoon.JSON.JSONObject data = response.GetArray("nodos")[0].Obj;

        userInfo.UpdateInfo(data.TryGetString("id_user", string.Empty), fbID, data.TryGetString("name", string.Empty), data.TryGetString("token", string.Empty));
        Save();
    }

    public bool IsLoggedIn()
    {
        // Both "-1" for the id and "fb" for the Facebook id count as logged out.
        return userInfo.id != "-1" && userInfo.facebookId != "fb";
    }

    public void Logout()
    {
        userInfo.EraseInfo();
        FacebookManager.Instance.Logout();
        Save();
    }
}
