using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using Boomlagoon.JSON;

public static class Extensions
{
	/// <summary>
	/// Adds Zeros ("0") to the left side of a string to create a fixed length string
	/// </summary>
	/// <param name="str">String.</param>
	/// <param name="desiredLenght">Desired lenght.</param>
	public static string AddZerosToScore(this string str, int desiredLenght)
	{

		// Pads on the left until the length is reached; a string that is already that long is
		// returned unchanged. Example: ("42", 5) gives "00042".
		while (str.Length < desiredLenght)
			str = "0" + str;
		
		return str;
	}

	/// <summary>
	/// Removes all zeros("0") on the begining of a string.
	/// </summary>
	/// <param name="str">String.</param>
	public static string RemoveZerosBefore(this string str)
	{
		// Stops at one character, so "000" becomes "0" rather than empty. Example: "00120" gives
		// "120".
		while (str.Length > 1 && str[0] == '0')
			str = str.Substring(1);

		return str;
	}

	/// <summary>
	/// Formats a string like 100000 to "100,000" by adding commas in the right place.
	/// </summary>
	/// <param name="str">String.</param>
	public static string FormatAsLargeNumbers(this string str)
	{
		// Inserts from the right so earlier indices stay valid; i > 0 prevents a leading comma.
		// Example: "1234567" gets commas at 4 then 1, giving "1,234,567".
		for (int i = str.Length - 3; i > 0; i -= 3)
			str = str.Insert(i, ",");

		return str;
	}

	/// <summary>
	/// Removes the strings from a string.
	/// </summary>
	/// <param name="str">String.</param>
	public static string RemoveStrings(this string str, params string[] removeList)
	{
		foreach (string key in removeList)
			str = str.Replace(key, string.Empty);

		return str;
	}

	/// <summary>
	/// Formats the time as "00:00" format (minutes and seconds).
	/// </summary>
	/// <returns>The time as M:ss format (minutes and seconds).</returns>
	/// <param name="timeInSeconds">Time in seconds.</param>
	public static string FormatAsMinutesAndSeconds(this double timeInSeconds)
	{
		return FormatAsMinutesAndSeconds((float)timeInSeconds);
	}

	public static string FormatAsMinutesAndSeconds(this int timeInSeconds)
	{
		return FormatAsMinutesAndSeconds((float)timeInSeconds);
	}

	public static string FormatAsMinutesAndSeconds(this float timeInSeconds)
	{
		// Fractions are dropped and minutes are not capped at 59. Example: 125.7 gives "2:05";
		// 3600 gives "60:00".
		int time = Mathf.FloorToInt(timeInSeconds);
		int minutes = time / 60;
		time -= minutes * 60;

		string result;

		if (time < 10)
			result = minutes + ":0" + time;
		else
			result = minutes + ":" + time;
			
		return result;
	}

	/// <summary>
	/// Formats the time as "00:00" format (hours and minutes).
	/// </summary>
	/// <returns>The time as H:mm format (hours and minutes).</returns>
	/// <param name="timeInMinutes">Time in minutes.</param>
	public static string FormatAsHoursAndMinutes(this double timeInMinutes)
	{
		return FormatAsMinutesAndSeconds((float)timeInMinutes);
	}

	public static string FormatAsHoursAndMinutes(this int timeInMinutes)
	{
		return FormatAsMinutesAndSeconds((float)timeInMinutes);
	}

	public static string FormatAsHoursAndMinutes(this float timeInMinutes)
	{
		return FormatAsMinutesAndSeconds(timeInMinutes);
	}

	/// <summary>
	/// Normalizes the vector with values between passed paramaters.
	/// </summary>
	/// <returns>The clamp.</returns>
	/// <param name="vector">Vector.</param>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static Vector3 NormalizeClamp(this Vector3 vector, float min, float max)
	{
		// Components are clamped after normalizing, so they start in [-1, 1] and the result need
		// not be unit length. A zero vector stays zero.
		return new Vector3(
			Mathf.Clamp(vector.normalized.x, min, max),
			Mathf.Clamp(vector.normalized.y, min, max),
			Mathf.Clamp(vector.normalized.z, min, max));
	}

	/// <summary>
	/// Angle clamp struct.
	/// </summary>
	public struct Limits
	{
		public float top;
		public float right;
		public float bottom;
		public float left;
	}

	public static void AddTrigger(
		this EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> function)
	{
		// Reuses the first entry for this event type; a new entry is made only when none exists.
		for (int i = 0; i < trigger.triggers.Count; i++)
		{
			if (trigger.triggers[i].eventID == type)
			{
				trigger.triggers[i].callback.AddListener(function);
				return;
			}
		}

		EventTrigger.Entry eventEntry = new EventTrigger.Entry();
		eventEntry.eventID = type;
		eventEntry.callback.AddListener(function);
		trigger.triggers.Add(eventEntry);
	}

	public static void RemoveTrigger(
		this EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> function)
	{
		// Only the first entry of this type is touched; nothing is created when none exists.
		for (int i = 0; i < trigger.triggers.Count; i++)
		{
			if (trigger.triggers[i].eventID == type)
			{
				trigger.triggers[i].callback.RemoveListener(function);
				return;
			}
		}
	}

	public static int TryGetInt(this JSONObject obj, string key, int defaultValue = 0)
	{
		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		// A missing key or empty text gives the default; other non-numeric or out-of-range text
		// makes Parse throw.
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		return int.Parse(value.Str);
	}

	public static byte TryGetByte(this JSONObject obj, string key, byte defaultValue = 0)
	{
		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		// Text outside 0 to 255 makes byte.Parse throw.
		return byte.Parse(value.Str);
	}

	public static long TryGetLong(this JSONObject obj, string key, long defaultValue = 0)
	{
		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		return long.Parse(value.Str);
	}
	
	public static string TryGetString(this JSONObject obj, string key, string defaultValue = "")
	{
		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		return value.Str;
	}

	public static bool TryGetBool(this JSONObject obj, string key, bool defaultValue = false)
	{
		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		// Only the exact text "1" counts as true; "true" or any other non-empty value gives false.
		return value.Str == "1" ? true : false;
	}

	public static DateTime TryGetDate(this JSONObject obj, string key)
	{
		DateTime defaultValue = new DateTime();

		if (!obj.ContainsKey(key))
		{
			return defaultValue;
		}
		JSONValue value = obj.GetValue(key);
		if (value.Str == string.Empty)
		{
			return defaultValue;
		}
		// Expects year-month-day order. Extra parts are ignored; the first three must parse as
		// integers and form a valid date, or this throws.
		string[] split = value.Str.Split('-');
		if (split.Length < 3)
		{
			return defaultValue;
		}
		return new DateTime(int.Parse(split[0]), int.Parse(split[1]), int.Parse(split[2]));
	}

	public static string ToDebugString<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
	{
		return "{" + string.Join(",", dictionary.Select(kv => kv.Key + "=" + kv.Value).ToArray()) + "}";
	}
}
