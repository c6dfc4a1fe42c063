// Stand-in for the Fiksu tracking SDK: keeps and logs its options and holds the tracking switch;
// no tracking service is called.
using System.Collections.Generic;
using UnityEngine;

public static class Fiksu {
	public const string ITunesApplicationIDKey = "ITunesApplicationID", DebugModeEnabledKey = "DebugModeEnabled", ProductIdentifiersKey = "ProductIdentifiers";
	public static Dictionary<string, object> Options;
	static bool trackingEnabled;

	public static void Initialize(Dictionary<string, object> options) {
		Options = options;
		foreach (KeyValuePair<string, object> option in options)
			Debug.Log("Fiksu " + option.Key + ": " + (option.Value is string[] list ? string.Join(",", list) : option.Value));
	}

	public static bool IsAppTrackingEnabled() => trackingEnabled;

	public static void SetAppTrackingEnabled(bool enabled) => trackingEnabled = enabled;
}
