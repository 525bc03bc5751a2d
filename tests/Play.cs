using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program in a save folder of its own, as the start does, and plays it with the
/// typed commands; what the commands and the game print is kept for the test to read.
/// </summary>
public class Play : IDisposable
{
	public readonly string Folder;
	private readonly StringWriter m_Output = new StringWriter();
	private readonly TextWriter m_Console = Console.Out;

	public Play(string folder = null)
	{
		Folder = folder ?? Directory.CreateTempSubdirectory("wordpuzzle").FullName;
		Console.SetOut(m_Output);
		Scene.Load(Folder);
		Do("wait 1");
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Do(params string[] lines)
	{
		int start = m_Output.GetStringBuilder().Length;
		foreach(string line in lines)
		{
			Commands.Execute(line);
		}
		return m_Output.ToString().Substring(start);
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static GamePlayManagerScript GamePlay
	{
		get { return GameObject.Find("GamePlayManager").GetComponent<GamePlayManagerScript>(); }
	}

	public static string Word(int row)
	{
		return string.Concat(Commands.Rows()[row - 1].Select(tile => tile._3DText.text));
	}

	public void StartGame()
	{
		Do("tap StartBtn", "wait 1.5");
	}

	/// <summary>
	/// Drags tiles of the row, slot by slot from the left, until every letter is in place.
	/// </summary>
	public void SolveRow(int row)
	{
		for(int slot = 0; slot < Commands.Rows()[row - 1].Count; slot++)
		{
			List<QuestionScript> tiles = Commands.Rows()[row - 1];
			if(tiles[slot].m_arrFinalPos.Contains(slot))
			{
				continue;
			}
			QuestionScript letter = tiles.First(tile => tile.m_iCurrentPosition > slot && tile.m_bIsTextEnabled && tile.m_arrFinalPos.Contains(slot));
			Do("drag " + row + " " + (letter.m_iCurrentPosition + 1) + " " + (slot + 1));
			Assert.True(Commands.Rows()[row - 1][slot].m_arrFinalPos.Contains(slot), "drag did not place slot " + slot + " of row " + row);
		}
	}

	/// <summary>
	/// Solves the four rows and waits for the popup that follows.
	/// </summary>
	public void SolvePuzzle()
	{
		for(int row = 1; row <= 4; row++)
		{
			SolveRow(row);
		}
		Do("wait 3");
	}

	public void Dispose()
	{
		Console.SetOut(m_Console);
		Assert.Empty(Engine.Errors);
	}
}
