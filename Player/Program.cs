using System;
using System.IO;

/// <summary>
/// The start: lays out the scene, runs the player loop and reads typed commands from standard
/// input. The first argument is the folder for saved progress and screenshots.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string dataPath = (args.Length > 0) ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".wordpuzzle");
		Scene.Load(dataPath);
		Commands.Execute("wait 1");
		Commands.Execute("show");
		Console.WriteLine("commands: tap NAME, drag ROW FROM TO, wait SECONDS, show, quit");
		string line;
		while((line = Console.ReadLine()) != null && Commands.Execute(line))
		{
		}
	}
}
