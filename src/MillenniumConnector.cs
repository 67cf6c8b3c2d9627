/*
 * Posts the signed-in player's id and token as a form to the server address joined with the given
 * endpoint, and DatabaseManager passes the reply to the callback.
 */
using System;
using UnityEngine;
using Boomlagoon.JSON;

/// <summary>
/// Talks to the prize server for the signed-in player.
/// </summary>
public static class MillenniumConnector
{
    private const string millenniumURL = "http://prizes.example";

    public static void SendDataToMillennium(string endpoint, Action<JSONObject> response)
    {
        UserInfo user = UserInfoManager.Instance.userInfo;
        WWWForm form = new WWWForm();
        form.AddField("id", user.id);
        form.AddField("token", user.token);
        DatabaseManager.SendRequest(form, response, millenniumURL + endpoint);
    }
}
