/*
 * Shared setup for all tests. start wipes PlayerPrefs, writes the given int prefs and starts the
 * scenes for a store and device, by default android on LinuxPlayer. restart starts again but keeps
 * prefs. run feeds each line to Program.run, then fails on any error line in Host.log. Parallel
 * runs are off because tests share static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the menu as the example does, on an install holding the given prefs, and types commands.
static class play
{
	public static void start (params (string key, int value)[] prefs) => start (links.game_for.android, RuntimePlatform.LinuxPlayer, prefs);

	public static void start (links.game_for store, RuntimePlatform device, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		foreach (var pref in prefs)
			PlayerPrefs.SetInt (pref.key, pref.value);
		scenes.start (store, device);
	}

	public static void restart () => scenes.start (links.game_for.android, RuntimePlatform.LinuxPlayer);

	public static void run (params string[] lines)
	{
		foreach (string line in lines)
			Program.run (line);
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("error"));
	}

	public static bool shown (string name) => scenes.find (name).activeSelf;
	public static int count (string line) => Host.log.Count (l => l == line);
}
