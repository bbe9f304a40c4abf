// Stand-in for NGUI's Localization, which is not served: Get reads the game's own localization
// file (one "key,text" a line, shipped from src/) and gives the key itself where it is missing.
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
	private static Dictionary<string, string> dict;

	public static string Get(string key)
	{
		if (dict == null) {
			dict = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv"))) {
				int comma = line.IndexOf(',');
				if (comma > 0)
					dict[line.Substring(0, comma)] = line.Substring(comma + 1);
			}
		}

		string text;
		return dict.TryGetValue(key, out text) ? text : key;
	}
}
