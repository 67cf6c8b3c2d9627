/*
 * Wraps the SPFacebook singleton in a lazily created scene singleton and chains its asynchronous
 * steps into one login. Login keeps the success and fail callbacks in fields. It then subscribes
 * to the SPFacebook event for the next step (init, authentication or user data), and each handler
 * unsubscribes itself before acting. Each call overwrites the stored callbacks, so only the latest
 * caller hears the outcome.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using Boomlagoon.JSON;

public class FacebookManager : MonoBehaviour {

	Action onSuccess;
	Action onFail;

	public Sprite userImage;

	#region Base
		private static FacebookManager instance;
		public static FacebookManager Instance{
			get{
				// When no instance exists yet, a new GameObject is created to host one; its Awake
				// then assigns instance as well.
				if(instance == null) {
					instance = new GameObject("FacebookManager").AddComponent<FacebookManager>();
				}
				return instance;
			}
		}
	#endregion

	#region Monobehaviour
		void Awake(){
			// A FacebookManager placed in a scene takes over as the instance when it wakes,
			// replacing any created earlier.
			instance = this;
		}
	#endregion

	public FB_UserInfo GetUserInfo() {
		return SA.Pattern.Singleton<SPFacebook>.Instance.userInfo;
	}

	public bool IsLoggedIn() {
		return SA.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn;
	}

	public void Login(Action onSuccess, Action onFail) {
		this.onSuccess = onSuccess;
		this.onFail = onFail;

		if(SA.Pattern.Singleton<SPFacebook>.Instance.IsInited) {
			if(IsLoggedIn()) {
				SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
				SA.Pattern.Singleton<SPFacebook>.Instance.LoadUserData();
			} else {
				SPFacebook.OnAuthCompleteAction += OnAuth;
				SA.Pattern.Singleton<SPFacebook>.Instance.Login();
			}
		} else {
			SPFacebook.OnInitCompleteAction += InitCompleted;
			SA.Pattern.Singleton<SPFacebook>.Instance.Init();
		}
	}

	private void InitCompleted() {
		SPFacebook.OnInitCompleteAction -= InitCompleted;

		if(SA.Pattern.Singleton<SPFacebook>.Instance.IsInited) {
			// After a successful init, Login is re-entered with the stored callbacks, so this time
			// it takes the user-data or authentication branch.
			Login(onSuccess, onFail);
		} else {
			onFail();
		}
	}

	private void OnAuth (FB_Result result) {
		SPFacebook.OnAuthCompleteAction -= OnAuth;
	   
		if(IsLoggedIn()) {
			SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
			SA.Pattern.Singleton<SPFacebook>.Instance.LoadUserData();
		} else if(onFail != null) {
			onFail();
		}
	}

	private void OnUserDataLoaded (FB_Result result) {
		SPFacebook.OnUserDataRequestCompleteAction -= OnUserDataLoaded;

		// A null Error counts as success; any error calls the fail callback.
		if(result.Error == null) {
			onSuccess();
		} else {
			onFail();
		}
	}

	public void Logout() {
		if(IsLoggedIn()) {
			SA.Pattern.Singleton<SPFacebook>.Instance.Logout();
		}
	}

	public void ResetDialog() {
		// Unlike Logout, this logs out without checking the login state first.
		SA.Pattern.Singleton<SPFacebook>.Instance.Logout();
	}

	public static void Share(string message, Texture2D image) {
		SPShareUtility.FacebookShare(message, image);
	}

	public static void Share(string message) {
		SPShareUtility.FacebookShare(message);
	}
}
