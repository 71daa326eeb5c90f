// Stand-in for the Unity engine: PlayerPrefs, kept in a file beside the program between runs, as on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "player_prefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> prefs => values ??= File.Exists (file)
			? File.ReadAllLines (file).Select (line => line.Split ('\t')).ToDictionary (pair => pair [0], pair => pair [1])
			: new Dictionary<string, string> ();

		public static bool HasKey (string key) => prefs.ContainsKey (key);
		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		public static float GetFloat (string key) => prefs.TryGetValue (key, out string v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0;
		public static string GetString (string key) => prefs.GetValueOrDefault (key, string.Empty);
		public static void SetInt (string key, int value) => set (key, value.ToString (CultureInfo.InvariantCulture));
		public static void SetFloat (string key, float value) => set (key, value.ToString (CultureInfo.InvariantCulture));
		public static void SetString (string key, string value) => set (key, value);

		public static void DeleteAll ()
		{
			prefs.Clear ();
			File.Delete (file);
		}

		/// <summary>
		/// Rewrites the whole file on every set, whereas Unity holds changes in memory until
		/// PlayerPrefs.Save or a normal quit.
		/// </summary>
		static void set (string key, string value)
		{
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (pair => pair.Key + "\t" + pair.Value));
		}
	}
}
