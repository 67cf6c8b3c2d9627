/*
 * Thin static wrappers that send the play and poll API paths through MillenniumConnector with an
 * optional JSON callback.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using Boomlagoon.JSON;


public class DBFunctions
{
	public static void MillenniumGamePlay(Action<JSONObject> response = null)
	{
		MillenniumConnector.SendDataToMillennium("/api/play", response);
	}

	public static void MillenniumWinnerPolling(Action<JSONObject> response = null)
	{
		MillenniumConnector.SendDataToMillennium("/api/poll", response);
	}
}
