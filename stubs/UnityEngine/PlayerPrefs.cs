// Stand-in for the Unity engine: saved key/value pairs in persistentDataPath/prefs.txt, written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "prefs.txt";
		static Dictionary<string, object> data;

		static Dictionary<string, object> Data
		{
			get { if (data == null) Load(); return data; }
		}

		/// <summary>
		/// Values live in prefs.txt under persistentDataPath, unlike Unity, which uses a platform
		/// store such as the Windows registry.
		/// </summary>
		static string FilePath => Path.Combine(Application.persistentDataPath, FileName);

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");

		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var pair in Data)
			{
				char type = pair.Value is int ? 'i' : pair.Value is float ? 'f' : 's';
				string text = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture)
					: System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append(' ').Append(Escape(pair.Key)).Append(' ').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			string tmp = FilePath + ".tmp";
			File.WriteAllText(tmp, sb.ToString());
			File.Move(tmp, FilePath, true);
		}

		internal static void Reload() => data = null;

		/// <summary>
		/// Each change rewrites the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or quit.
		/// </summary>
		static void Set(string key, object value)
		{
			Data[key] = value;
			Save();
		}

		static void Load()
		{
			data = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split(' ', 3);
				if (parts.Length < 3)
					continue;
				string key = Unescape(parts[1]), text = Unescape(parts[2]);
				if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
					data[key] = i;
				else if (parts[0] == "f" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
					data[key] = f;
				else if (parts[0] == "s")
					data[key] = text;
			}
		}

		static string Escape(string s) =>
			s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace(" ", "\\s");

		static string Unescape(string s) => Regex.Replace(s, @"\\(.)", m =>
			m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value == "s" ? " " : m.Groups[1].Value);
	}
}
