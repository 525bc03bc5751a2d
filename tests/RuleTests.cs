/*
 * xUnit tests that pin down the puzzle game's rules by driving a live session through its static
 * entry points and then checking the resulting state. Each test opens its own `Play` session in a
 * `using` block so it is disposed at the end, because `Data` and `Play.GamePlay` are static and
 * point at whichever session is current. Tests act through `PlayerPrefs`, `OnNextLevelClick`,
 * `play.Do` command strings and `Engine.Frame` steps, then read back tile rows, prefs and
 * component fields. Saved prefs are set before the call that reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the data, the order puzzles come in, the shuffle, the slots a
/// letter counts in, the bonus tiers, the leaderboard answer and the button bounce.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Read again on every access, so it follows whichever `Play` session the test opened last.
	/// </summary>
	private static XMLDataManager Data
	{
		get { return Play.GamePlay._XMLDataManager; }
	}

	/// <summary>
	/// Question strings of rows 0 to 3 of the puzzle currently handed out.
	/// </summary>
	private static string[] Words()
	{
		return Enumerable.Range(0, 4).Select(row => Data.getQuestionString(row)).ToArray();
	}

	[Fact]
	public void TheDataFilesReadIntoTheLevelCountsAndThePuzzlesOfEachStar()
	{
		using Play play = new Play();
		Assert.Equal(3, Data.m_iTotalLevelPuzzleCount);
		// The first puzzle is handed out already: a 3-star one.
		Assert.Equal(new[] { 1, 1, 0, 0, 0, 2 }, new[] { Data.m_iTotal3Star, Data.m_iTotal4Star, Data.m_iTotal5Star, Data.m_iTotal6Star, Data.m_iTotal7Star, Data.m_iTotalPuzzleCount });
		Assert.Equal(3, Data.m_iCurrentStarValue);
		Assert.Equal(new[] { "APPLE", "PEAR", "ICE-CREAM", "LEMON" }, Words());
		Assert.Equal("Level", Play.GamePlay._playAreaPFScript._levelText.guiText.text);
	}

	[Fact]
	public void PuzzlesComeInStarOrderByTheSavedIndexAndASkipPutsItsPuzzleBack()
	{
		using Play play = new Play();
		// Saved index 1 makes the next click hand out the second 3-star puzzle, TIGER. The click
		// after that finds the 3-star list used up and moves to the 4-star one, ORANGE, leaving no
		// puzzle in the total.
		PlayerPrefs.SetInt("3StarCount", 1);
		Play.GamePlay.OnNextLevelClick(false);
		Assert.Equal("TIGER", Words()[0]);
		Play.GamePlay.OnNextLevelClick(false);
		Assert.Equal(4, Data.m_iCurrentStarValue);
		Assert.Equal("ORANGE", Words()[0]);
		Assert.Equal(0, Data.m_iTotalPuzzleCount);

		// A skip (`true`) keeps ORANGE and steps `PuzzleNumber` back from 3 to 2. It draws nothing
		// more from the 4-star list.
		PlayerPrefs.SetInt("PuzzleNumber", 3);
		Play.GamePlay.OnNextLevelClick(true);
		Assert.Equal("ORANGE", Words()[0]);
		Assert.Equal(2, PlayerPrefs.GetInt("PuzzleNumber"));
		Assert.Equal(new[] { 0, 0 }, new[] { Data.m_iTotal4Star, Data.m_iTotalPuzzleCount });
	}

	[Fact]
	public void AResumedLevelSkipsThePuzzlesAlreadyPlayed()
	{
		// The folder is kept so the second session reopens the same saved prefs.
		string folder;
		using(Play play = new Play())
		{
			folder = play.Folder;
			// These prefs record both 3-star puzzles as played, so the resumed session starts at
			// the 4-star puzzle.
			PlayerPrefs.SetInt("PuzzleNumber", 3);
			PlayerPrefs.SetInt("3StarCount", 2);
		}
		using(Play again = new Play(folder))
		{
			Assert.Equal(4, Data.m_iCurrentStarValue);
			Assert.Equal(new[] { "ORANGE", "GREEN", "SKY-BLUE", "YELLOW" }, Words());
			Assert.Equal(0, Data.m_iTotalPuzzleCount);
		}
	}

	[Fact]
	public void TheShuffleKeepsDashesInPlaceAndNeverGivesAWordBack()
	{
		// The shuffle is random, so the checks are repeated over five fresh sessions.
		for(int run = 0; run < 5; run++)
		{
			using Play play = new Play();
			List<QuestionScript> iceCream = Commands.Rows()[2];
			// `Play.Word` counts rows from 1 and returns the laid-out letters without the dash.
			// The first three letters must be a reordering of ICE and the last five a reordering
			// of CREAM, and neither may be left as written.
			string letters = Play.Word(3);
			Assert.Equal("CEI", string.Concat(letters.Substring(0, 3).OrderBy(letter => letter)));
			Assert.Equal("ACEMR", string.Concat(letters.Substring(3).OrderBy(letter => letter)));
			Assert.NotEqual("ICE", letters.Substring(0, 3));
			Assert.NotEqual("CREAM", letters.Substring(3));
			Assert.Equal(0.76f, iceCream[3].transform.position.x - iceCream[2].transform.position.x, 3);
			// `Word(row)` is compared with `Words()[row - 1]`, and no row may come back
			// unshuffled.
			Assert.Equal(new[] { false, false, false }, new[] { 1, 2, 4 }.Select(row => Play.Word(row) == Words()[row - 1]));
		}
	}

	[Fact]
	public void WordsJoinedByUnderscoresShuffleInPlaceAndALongQuestionPlaysALineForWhatFits()
	{
		using Play play = new Play();
		// The puzzle is read while no other is left to hand out, then handed out next.
		Data.m_iTotal3Star = 0;
		Data.m_iTotal4Star = 0;
		// The wait lets the new puzzle be read before the totals are restored.
		Play.GamePlay.DataFromXML(3, "EXTRAORDINARY_DAY", "WATERMELON_STRAWBERRY", "T-SHIRT", "A_CUP_OF_TEA");
		play.Do("wait 0.5");
		// One 3-star puzzle is put back and the saved index is set to 2, so the next click hands
		// out the puzzle just read.
		Data.m_iTotal3Star = 1;
		PlayerPrefs.SetInt("3StarCount", 2);
		Play.GamePlay.OnNextLevelClick(false);
		play.StartGame();
		// Underscores split EXTRAORDINARY_DAY and WATERMELON_STRAWBERRY onto two lines each,
		// T-SHIRT loses its dash, and A_CUP_OF_TEA keeps one line with spaces.
		string[] lines = { "EXTRAORDINARY", "DAY", "WATERMELON", "STRAWBERRY", "TSHIRT", "A CUP OF TEA" };
		List<List<QuestionScript>> rows = Commands.Rows();
		Assert.Equal(lines.Length, rows.Count);
		for(int line = 0; line < lines.Length; line++)
		{
			// Each tile's letter is placed at its current slot. Its final slots must be exactly
			// the slots holding that letter, for example T in TSHIRT gives 0 and 5.
			char[] laid = new string(' ', lines[line].Length).ToCharArray();
			foreach(QuestionScript tile in rows[line])
			{
				char letter = tile._3DText.text[0];
				laid[tile.m_iCurrentPosition] = letter;
				Assert.Equal(Enumerable.Range(0, lines[line].Length).Where(slot => lines[line][slot] == letter), tile.m_arrFinalPos.Cast<int>().OrderBy(slot => slot));
			}
			// Word by word, the laid letters must be a reordering of that word's letters, so the
			// shuffle never moves a letter across a space.
			Assert.Equal(lines[line].Split(' ').Select(word => string.Concat(word.OrderBy(c => c))), new string(laid).Split(' ').Select(word => string.Concat(word.OrderBy(c => c))));
		}

		// A tile dragged along the first line passes the second line's tiles by.
		float[] secondLine = rows[1].Select(tile => tile.transform.position.x).ToArray();
		play.Do("drag 1 1 13");
		Assert.Equal(secondLine, Commands.Rows()[1].Select(tile => tile.transform.position.x));

		// Reveals put each letter in place on its own line.
		List<QuestionScript> twoLines = rows[2].Concat(rows[3]).ToList();
		float[] lineOf = twoLines.Select(tile => tile.transform.position.y).ToArray();
		play.Do("drag 3 1 1");
		// Capped at 20 taps, the loop stops once no tile of the two lines has `m_bIsTextEnabled`
		// set.
		for(int reveal = 0; reveal < 20 && twoLines.Any(tile => tile.m_bIsTextEnabled); reveal++)
		{
			play.Do("tap RevealButton", "wait 0.2");
		}
		// Unchanged heights mean no tile was moved onto the other line.
		Assert.Equal(lineOf, twoLines.Select(tile => tile.transform.position.y));
		Assert.All(twoLines, tile => Assert.Contains(tile.m_iCurrentPosition, tile.m_arrFinalPos.Cast<int>()));
	}

	[Fact]
	public void TheWandCirclesOverTheFirstTwoSlotsOfASixLetterRow()
	{
		using Play play = new Play();
		Play.GamePlay.MagicWandObj.SetActive(true);
		// Start and end are the same point, yet the wand must still move: more than 10 distinct x
		// positions across 20 frames.
		Play.GamePlay.MagicWandScript.activateMagicWandAnimation(new Vector3(-0.95f, -0.87f, 0.0f), new Vector3(-0.95f, -0.87f, 0.0f), 2);
		HashSet<float> places = new HashSet<float>();
		for(int frame = 0; frame < 20; frame++)
		{
			Engine.Frame();
			places.Add(Play.GamePlay.MagicWandScript.Wand.transform.position.x);
		}
		Assert.True(places.Count > 10);
	}

	[Fact]
	public void TilesOfARepeatedLetterCountInEitherOfItsSlots()
	{
		using Play play = new Play();
		// APPLE has P in slots 1 and 2, so either P tile must count as correct in either slot.
		List<QuestionScript> letterP = Commands.Rows()[0].Where(tile => tile._3DText.text == "P").ToList();
		Assert.Equal(2, letterP.Count);
		foreach(QuestionScript tile in letterP)
		{
			tile.m_iCurrentPosition = 1;
			Assert.True(tile.CheckIsCorrectWord());
			tile.m_iCurrentPosition = 2;
			Assert.True(tile.CheckIsCorrectWord());
		}
	}

	[Theory]
	[InlineData(75, 200)]
	[InlineData(105, 300)]
	[InlineData(150, 400)]
	public void BonusCoinsGrowWithHowLongAgoTheBonusTimerStarted(int minutesAgo, int bonus)
	{
		using Play play = new Play();
		// The stamp is `minutesAgo - 30` minutes in the past, for example 45 minutes for 75 and
		// 120 minutes for 150. The expected total is 100 plus the tier's bonus.
		PlayerPrefs.SetString("BonusCoinsDay", DateTime.Now.AddMinutes(30 - minutesAgo).ToBinary().ToString());
		play.Do("wait 0.1", "tap coinBase", "wait 1");
		Assert.Equal(100 + bonus, PlayerPrefs.GetInt("TotalAvaliableCoin"));
	}

	[Fact]
	public void TheLeaderboardAnswerFillsTheRankAndFiveEntriesFromTheTimesSent()
	{
		using Play play = new Play();
		play.StartGame();
		PlayerPrefs.SetString("signinSuccessofFailed", "SUCCESS");
		PuzzleTimer timer = Play.GamePlay.GetComponent<PuzzleTimer>();
		foreach(string seconds in new[] { "5.5", "2.5", "9.5" })
		{
			// Three rounds of 5.5, 2.5 and 9.5 seconds, each completed and then re-armed through
			// `m_bupdateTimer`. Entries come back fastest first as whole-second m:ss strings, with
			// empty strings in unused slots, and the last round, the slowest, ranks 3.
			timer.Start();
			play.Do("wait " + seconds);
			timer.LevelCompleted(1);
			timer.m_bupdateTimer = true;
		}
		Assert.Equal("3", timer.localPlyrRnk);
		Assert.Equal(3, timer.photoUrlIndex);
		Assert.Equal(new[] { "Player 0:02", "Player 0:05", "Player 0:09", "", "" }, timer.plyrNamelList);
		Assert.True(timer.isURLUpdated);
	}

	[Fact]
	public void ATappedButtonBouncesThroughItsThreeScalesAndItsHolderIsDestroyed()
	{
		using Play play = new Play();
		// The transform is taken before the tap so its scale can be sampled afterwards.
		Transform button = GameObject.Find("SettingsBtn").transform;
		play.Do("tap SettingsBtn");
		// The tap creates a holder object that is still present right after the tap and gone after
		// the 15 frames.
		Assert.NotNull(GameObject.Find("New Game Object"));
		List<float> scales = new List<float>();
		for(int frame = 0; frame < 15; frame++)
		{
			Engine.Frame();
			scales.Add(button.localScale.x);
		}
		// The scale dips to 0.9, peaks at 1.25 and settles at 1.0.
		Assert.Equal(new[] { 0.9f, 1.25f, 1.0f }, new[] { scales.Min(), scales.Max(), scales.Last() });
		Assert.Null(GameObject.Find("New Game Object"));
	}
}
