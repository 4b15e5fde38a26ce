// Stand-in for the Flurry analytics service's Android plug-in: the session and every logged event,
// with its parameters, are kept in order and printed. Own code.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAndroid
{
	public static string sessionKey;
	public static long continueSessionMillis;
	/// <summary>Every event logged, in order.</summary>
	public static List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void setContinueSessionMillis(long milliseconds) { continueSessionMillis = milliseconds; }

	public static void onStartSession(string apiKey, bool initializeInMainThread, bool reportCrashes)
	{
		sessionKey = apiKey;
		Debug.Log("[flurry] session started");
	}

	public static void logEvent(string eventName, bool isTimed) { logEvent(eventName, new Dictionary<string, string>(), isTimed); }

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, parameters));
		Debug.Log("[flurry] " + eventName + (parameters.Count > 0 ? " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}" : ""));
	}
}
