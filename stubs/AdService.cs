// Stand-in for the ad SDK that MyChartBManager wraps (not the SDK's code): no network, no ads; it
// remembers what was cached and logs what would be shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdService
{
	public static readonly HashSet<string> Cached = new HashSet<string>();
	public static readonly List<string> Shown = new List<string>();
	public static bool ImpressionsUseActivities;
	public static event Action<string> AdShown;

	public static void Start() { Debug.Log("Ads started"); }
	public static void Reset() { Cached.Clear(); Shown.Clear(); }
	public static void Cache(string location) { Cached.Add(location); }
	public static bool HasCached(string location) { return Cached.Contains(location); }

	/// <summary>Shows what was cached for the location and uses it up.</summary>
	public static void Show(string location)
	{
		if (!Cached.Remove(location)) { Debug.Log("Ad " + location + " not cached"); return; }
		Shown.Add(location);
		Debug.Log("Ad shown: " + location);
		if (AdShown != null) AdShown(location);
	}
}
