/*
 * Keeps input blocked until a social login succeeds. If UserInfoManager already reports a login,
 * the blocker is dropped and SPFacebook is initialised. Otherwise FacebookManager.Login runs:
 * success stores the profile in the shared user info, and failure shows an error that LoginRetry
 * hides before trying again.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.SocialPlatforms;
using Prime31;
using Boomlagoon.JSON;

public class FacebookLoginAssistant : MonoBehaviour {
	[Header("References")]
	public GameObject inputBlocker;
	public GameObject errorMessage;

	void Awake(){

		if(UserInfoManager.Instance.IsLoggedIn()) {
			this.inputBlocker.SetActive(false);
			SA.Pattern.Singleton<SPFacebook>.Instance.Init();
		} else {
			FacebookManager.Instance.Login(LoginFirstSuccess, LoginFirstFail);
		}
	}

	private void LoginFirstSuccess() {
		// The id is set to "1" and the token to a fixed text; only the social id and name come
		// from the loaded profile.
		UserInfoManager.Instance.userInfo.UpdateInfo("1",FacebookManager.Instance.GetUserInfo().Id, FacebookManager.Instance.GetUserInfo().Name, "token");
		this.inputBlocker.SetActive(false);
	}

	private void LoginFirstFail() {
		this.errorMessage.SetActive(true);
	}

	public void LoginRetry(){
		this.errorMessage.SetActive(false);
		FacebookManager.Instance.Login(LoginFirstSuccess, LoginFirstFail);
	}

	void DBLoginSuccess(JSONObject response){

		// A response is stored only when its "nodos" array has entries; an empty one goes to
		// DBLoginFail, which only prints it.
		if(response.GetArray("nodos").Length > 0){
			UserInfoManager.Instance.SetUserInfo(response,FacebookManager.Instance.GetUserInfo().Id);
		}else{
			DBLoginFail(response);
		}
	}

	void DBLoginFail(JSONObject response){
		print(response);
	}
}
