// Stand-in for the analytics plugin (ASE_Flurry): logs each event and sends nothing.
using UnityEngine;

public static class ASE_Flurry
{
	public static void Init(string apiKey) { Debug.Log("Flurry: init"); }

	public static void LogEvent(string eventName) { Debug.Log("Flurry: " + eventName); }
}
