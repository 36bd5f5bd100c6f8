// A stand-in for the Unity engine's PlayerPrefs, not Unity itself: the values are kept in
// PlayerPrefs.txt in the working directory, one key=value a line, read on first use and written on
// each set, so that they last from one run to the next.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (Path)) {
						foreach (var line in File.ReadAllLines (Path)) {
							var at = line.IndexOf ('=');
							if (at > 0)
								values [line.Substring (0, at)] = line.Substring (at + 1);
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			return Values.TryGetValue (key, out var value) && int.TryParse (value, out var number) ? number : 0;
		}

		public static float GetFloat (string key)
		{
			return Values.TryGetValue (key, out var value) && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : 0;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static void DeleteAll ()
		{
			values = new Dictionary<string, string> ();
			Save ();
		}

		static void Set (string key, string value)
		{
			Values [key] = value;
			Save ();
		}

		static void Save ()
		{
			File.WriteAllLines (Path, Values.Select (p => p.Key + "=" + p.Value));
		}
	}
}
