// Stand-in for the PreviewLabs.PlayerPrefs plug-in: a small working replacement. Values by key, kept
// in memory, written to a file by Flush and read back by a new run. The file's folder is a setting:
// the host sets Folder (setting it again starts afresh from the file, as a new run does).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FallingBlocks");
		static Dictionary<string, string> values;

		public static string Folder
		{
			get => folder;
			set { folder = value; values = null; }
		}

		static string FilePath => Path.Combine(folder, "PlayerPrefs.txt");

		static Dictionary<string, string> Values => values ??= File.Exists(FilePath)
			? File.ReadAllLines(FilePath).Where(l => l.Contains('=')).ToDictionary(l => l[..l.IndexOf('=')], l => l[(l.IndexOf('=') + 1)..])
			: new Dictionary<string, string>();

		public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetBool(string key, bool value) => Values[key] = value ? "true" : "false";
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;
		public static bool GetBool(string key) => GetBool(key, false);
		public static bool GetBool(string key, bool defaultValue) => Values.TryGetValue(key, out var v) ? v == "true" : defaultValue;

		public static void Flush()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
