// Stand-in for the Unity engine: WWW that only reads local files (never the network).
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW
	{
		public WWW(string url)
		{
			string path = url ?? "";
			if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				path = Uri.UnescapeDataString(path.Substring(7));
			if (path.Length > 0 && !path.Contains("://") && File.Exists(path))
				texture = Texture2D.FromFile(path, Path.GetFileNameWithoutExtension(path));
		}

		public bool isDone => true;
		public Texture2D texture { get; }
		public string error => texture == null ? "no picture could be read" : null;
	}
}
