/*
 * Serializable holder for the current player's id, social id, name and token, set by default to a
 * sample player.
 */
using Boomlagoon.JSON;
using UnityEngine;

[System.Serializable]
public class UserInfo
{
	public string id = "-1";
	public string facebookId = "fb";
	public string name = "Sample Player";
	public string token = "sample";

	public UserInfo ()
	{
	}

	public void UpdateInfo(string id,string facebookId,string name,string token){
		this.id = id;
		this.facebookId = facebookId;
		this.name = name;
		this.token = token;
	}

	/// <summary>
	/// Erasing resets id to "-1" but leaves the other fields empty rather than restoring their
	/// sample defaults.
	/// </summary>
	public void EraseInfo(){
		this.id = "-1";
		this.facebookId = string.Empty;
		this.name = string.Empty;
		this.token = string.Empty;
	}
}
