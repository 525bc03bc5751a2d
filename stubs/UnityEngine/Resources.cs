// Stand-in for the Unity engine: loads PNG textures from Engine.ResourcesPath.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> cache = new Dictionary<string, Texture2D>();

		public static Object Load(string path)
		{
			if (string.IsNullOrEmpty(path))
				return null;
			// Only PNG textures load here, while Unity loads any asset type from its Resources
			// folders.
			string file = Path.Combine(Engine.ResourcesPath, path + ".png");
			if (cache.TryGetValue(file, out Texture2D texture))
				return texture;
			if (!File.Exists(file))
				return null;
			texture = Texture2D.FromFile(file, path);
			cache[file] = texture;
			return texture;
		}

		internal static void ClearCache() => cache.Clear();
	}
}
