// Stand-in for the Unity engine: console logging; errors are also kept in Engine.Errors.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(Text(message));

		public static void LogError(object message)
		{
			string text = Text(message);
			Console.Error.WriteLine(text);
			Engine.Errors.Add(text);
		}

		public static void ClearDeveloperConsole() { }

		static string Text(object message) => message == null ? "Null" : message.ToString();
	}
}
