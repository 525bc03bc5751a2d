using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands: tap NAME, drag ROW FROM TO, wait SECONDS, show, quit. Rows and slots are
/// numbered from 1, as show prints them.
/// </summary>
public static class Commands
{
	// How far the pointer moves in a frame while dragging, in world units.
	private const float DRAG_STEP = 0.04f;

	/// <summary>
	/// Runs one command line; false once the player quits.
	/// </summary>
	public static bool Execute(string line)
	{
		string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
		{
			return true;
		}
		int row, from, to;
		float seconds;
		switch(words[0])
		{
		case "quit":
			return false;
		case "show":
			Show();
			break;
		case "wait":
			if(words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
			{
				Engine.Run(seconds);
			}
			else
			{
				Console.WriteLine("usage: wait SECONDS");
			}
			break;
		case "tap":
			GameObject target = (words.Length == 2) ? GameObject.Find(words[1]) : null;
			if(target == null)
			{
				Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "(none)"));
				break;
			}
			Engine.Tap(target);
			Engine.Frame();
			break;
		case "drag":
			if(words.Length == 4 && int.TryParse(words[1], out row) && int.TryParse(words[2], out from) && int.TryParse(words[3], out to))
			{
				Drag(row, from, to);
			}
			else
			{
				Console.WriteLine("usage: drag ROW FROM TO");
			}
			break;
		default:
			Console.WriteLine("unknown command: " + words[0] + " (tap NAME, drag ROW FROM TO, wait SECONDS, show, quit)");
			break;
		}
		return true;
	}

	/// <summary>
	/// The tiles on the board, row by row from the top, each row in slot order.
	/// </summary>
	public static List<List<QuestionScript>> Rows()
	{
		return UnityEngine.Object.FindObjectsOfType<QuestionScript>()
			.Where(tile => tile.m_arrFinalPos != null)
			.GroupBy(tile => Mathf.Round(tile.transform.position.y * 100.0f))
			.OrderByDescending(group => group.Key)
			.Select(group => group.OrderBy(tile => tile.m_iCurrentPosition).ToList())
			.ToList();
	}

	private static void Drag(int row, int from, int to)
	{
		List<List<QuestionScript>> rows = Rows();
		if(row < 1 || row > rows.Count || from < 1 || from > rows[row - 1].Count || to < 1 || to > rows[row - 1].Count)
		{
			Console.WriteLine("no such tile: row " + row + " slots " + from + " to " + to + " (" + rows.Count + " rows)");
			return;
		}
		Vector3 start = rows[row - 1][from - 1].transform.position;
		Vector3 end = new Vector3(rows[row - 1][to - 1].transform.position.x, start.y, start.z);
		Camera camera = Camera.main;
		Engine.SetPointer(camera.WorldToScreenPoint(start), true);
		Engine.Frame();
		int steps = Mathf.Max(1, Mathf.CeilToInt(Mathf.Abs(end.x - start.x) / DRAG_STEP));
		for(int i = 1; i <= steps; i++)
		{
			Engine.SetPointer(camera.WorldToScreenPoint(start + (end - start) * ((float)i / steps)), true);
			Engine.Frame();
		}
		Engine.SetPointer(camera.WorldToScreenPoint(end), false);
		Engine.Frame();
		Engine.Frame();
	}

	private static void Show()
	{
		foreach(GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>())
		{
			Console.WriteLine(text.name + ": " + text.text);
		}
		Console.WriteLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<GUIItem>().Select(item => item.name)));
		List<List<QuestionScript>> rows = Rows();
		for(int i = 0; i < rows.Count; i++)
		{
			// A tile that can no longer move (found or revealed) is shown in brackets; a dash stands
			// where the row leaves a tile's width between two tiles.
			string tiles = string.Empty;
			for(int slot = 0; slot < rows[i].Count; slot++)
			{
				QuestionScript tile = rows[i][slot];
				bool gap = slot > 0 && tile.transform.position.x - rows[i][slot - 1].transform.position.x > 0.6f;
				tiles += (gap ? " -" : string.Empty) + (slot > 0 ? " " : string.Empty) + (tile.m_bIsTextEnabled ? tile._3DText.text : "[" + tile._3DText.text + "]");
			}
			Console.WriteLine("row " + (i + 1) + ": " + tiles);
		}
		AudioSource music = GameObject.Find("BgSound").audio;
		Console.WriteLine("music: " + (music.clip != null ? music.clip.name : "none") + (music.isPlaying ? " playing" : " stopped"));
	}
}
