/*
 * Plays the game end to end through Play: each test makes a fresh Play, which loads the scene in
 * its own save folder and waits a second, then drives it with typed commands (tap, drag, wait,
 * show). Results are checked by object names, GUI texts and PlayerPrefs keys. The helpers share
 * the three puzzles' words and compare rows as sorted letters, so tile order never matters. A test
 * sets any PlayerPrefs it relies on before the step that reads them. Two tests dispose one Play
 * and open a second on the same folder to check what a restart keeps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job, played through the start's scene with taps, drags and waits.
/// </summary>
public class JobTests
{
	/// <summary>
	/// These are the words of puzzles 1 to 3, where index 0 is puzzle 1, and ICECREAM has no space
	/// even though the popup shows it as "ICE CREAM".
	/// </summary>
	private static readonly string[][] Puzzles = {
		new[] { "APPLE", "PEAR", "ICECREAM", "LEMON" },
		new[] { "TIGER", "ZEBRA", "SEALION", "PANDA" },
		new[] { "ORANGE", "GREEN", "SKYBLUE", "YELLOW" } };

	/// <summary>
	/// Orders the letters by character code, for example "PEAR" gives "AEPR", so a row matches its
	/// word in any tile order.
	/// </summary>
	private static string Sorted(string letters)
	{
		return string.Concat(letters.OrderBy(letter => letter));
	}

	private static void AssertPuzzleLaidOut(int puzzle)
	{
		// Row r of the scene is compared with word r of the puzzle, so a missing or extra letter
		// fails the check but a different order does not; puzzle must be 1 to 3.
		Assert.Equal(Puzzles[puzzle - 1].Select(Sorted), Enumerable.Range(1, 4).Select(row => Sorted(Play.Word(row))));
	}

	// Starts the game and skips that many puzzles; skipping all three opens the level popup.
	private static void SkipPuzzles(Play play, int puzzles)
	{
		// The stock is written before StartGame so the game starts with exactly this many skips,
		// since the first-launch stock is only 2, too few to skip all three.
		PlayerPrefs.SetInt("SkipWordCount", puzzles);
		play.StartGame();
		for(int i = 0; i < puzzles; i++)
		{
			play.Do("wait 2", "tap SkipButton");
		}
	}

	// The first row's locked tiles, each checked to stand in one of its letter's slots.
	private static List<QuestionScript> LockedInPlace()
	{
		// A tile with its text disabled counts as locked, and it must stand in one of the slots
		// listed in its m_arrFinalPos collection.
		List<QuestionScript> locked = Commands.Rows()[0].Where(tile => !tile.m_bIsTextEnabled).ToList();
		Assert.All(locked, tile => Assert.Contains(tile.m_iCurrentPosition, tile.m_arrFinalPos.Cast<int>()));
		return locked;
	}

	private static int Coins
	{
		// This reads the saved total, not the on-screen text, so it checks what a restart would
		// keep.
		get { return PlayerPrefs.GetInt("TotalAvaliableCoin"); }
	}

	[Fact]
	public void StartUpOpensTheMenuWithTheFirstLaunchStockAndLaysOutTheFirstPuzzle()
	{
		using Play play = new Play();
		// The show command prints the scene's state, and 100 coins with track1 playing are the
		// first-launch values.
		string shown = play.Do("show");
		Assert.Contains("TotalCoinCount: 100", shown);
		Assert.Contains("music: track1 playing", shown);
		// The values pair with the keys by position: 20 reveals, 2 skips, 2 half reveals, level 1
		// and puzzle 1.
		Assert.Equal(new[] { 20, 2, 2, 1, 1 }, new[] { "RevealWordCount", "SkipWordCount", "RevealHalfWordCount", "LevelNumber", "PuzzleNumber" }.Select(key => PlayerPrefs.GetInt(key)));
		AssertPuzzleLaidOut(1);
	}

	[Fact]
	public void StartBtnBringsInThePlayAreaAndOpensTouchAfterOneSecond()
	{
		using Play play = new Play();
		// Half a second in, the play area is up but touch is still off, and by 1.3 s it is on.
		play.Do("tap StartBtn", "wait 0.5");
		Assert.False(Play.Active("Menu"));
		Assert.True(Play.Active("PlayArea") && Play.Active("PlayAreaTimerText") && Play.Active("PowerUpMenu"));
		Assert.True(Play.GamePlay.m_bIsTouchDisabled);
		play.Do("wait 0.8");
		Assert.False(Play.GamePlay.m_bIsTouchDisabled);
		// By 2.3 s strip 4 has settled at x = 0 and every tile has grown to a height of at least
		// 1.19.
		play.Do("wait 1");
		Assert.Equal(0.0f, GameObject.Find("Strip4").transform.position.x);
		Assert.All(Commands.Rows().SelectMany(row => row), tile => Assert.True(tile.transform.localScale.y >= 1.19f));
	}

	[Fact]
	public void DraggingSwapsTilesSnapsTheDroppedOneAndFourSolvedRowsOpenThePuzzlePopup()
	{
		using Play play = new Play();
		play.StartGame();
		// The list is taken before the drag, so row[0] stays the tile that was in slot 1.
		List<QuestionScript> row = Commands.Rows()[1];
		float firstX = row[0].transform.position.x;
		float thirdX = row[2].transform.position.x;
		// This drags row 2's tile from slot 1 to slot 3 (both 1-based). The dragged tile lands in
		// position 2 and snaps to the old third x. The other two shift left, so tile 1 takes the
		// first x.
		play.Do("drag 2 1 3");
		Assert.Equal(new[] { 2, 0, 1 }, row.Take(3).Select(tile => tile.m_iCurrentPosition));
		Assert.Equal(thirdX, row[0].transform.position.x);
		Assert.Equal(firstX, row[1].transform.position.x);

		// Solving row 1 locks all of its tiles, while row 3 still has a movable tile.
		play.SolveRow(1);
		Assert.All(Commands.Rows()[0], tile => Assert.False(tile.m_bIsTextEnabled));
		Assert.Contains(Commands.Rows()[2], tile => tile.m_bIsTextEnabled);
		play.SolveRow(2);
		play.SolveRow(3);
		play.SolveRow(4);
		// At 1.6 s after the last row the tiles are shrinking but no popup is shown. By 2.6 s the
		// popup is up, the rows are gone and strip 4 sits at x = -5.5.
		play.Do("wait 1.6");
		Assert.True(Commands.Rows()[3][0].transform.localScale.y < 1.0f);
		Assert.False(Play.Active("PuzzleCompletePopUp"));
		play.Do("wait 1");
		Assert.True(Play.Active("PuzzleCompletePopUp"));
		Assert.Empty(Commands.Rows());
		Assert.Equal(-5.5f, GameObject.Find("Strip4").transform.position.x);
	}

	[Fact]
	public void PuzzlePopupShowsTheWordsCountsTheCoinsSharesAndContinues()
	{
		using Play play = new Play();
		// Facebook is marked as signed in before the game starts, because the share step below
		// expects a post.
		PlayerPrefs.SetString("FBSinginSuccessOrFailed", "SUCCESS");
		play.StartGame();
		play.SolvePuzzle();
		Assert.Equal(new[] { "APPLE", "PEAR", "ICE CREAM", "LEMON" }, new[] { "Word1", "Word2", "Word3", "Word4" }.Select(Play.Text));
		// The popup shows +10 at once, and a second later the total has counted from 100 to 110.
		Assert.Equal(" +10", Play.Text("PuzzleCoinText"));
		Assert.Equal("Puzzle 1 Completed", Play.Text("PuzzleCompletedText"));
		play.Do("wait 1");
		Assert.Equal("110", Play.Text("PuzzleTotalCoins"));
		// The share saves FBsnapShot.png in the save folder, and UoToX prints this line only when
		// that file exists.
		Assert.Contains("[facebook] posted " + play.Folder + "/FBsnapShot.png", play.Do("tap fbShareBtn", "wait 1"));
		play.Do("tap continueBtn", "wait 2");
		Assert.False(Play.Active("PuzzleCompletePopUp"));
		Assert.Equal("2", Play.Text("PuzzleNoText"));
		AssertPuzzleLaidOut(2);
	}

	[Fact]
	public void LevelPopupKeepsTheTimeGivesAPowerUpAsksForLoginAndReturnsToTheMenu()
	{
		using Play play = new Play();
		// As above, Facebook counts as signed in so the share posts.
		PlayerPrefs.SetString("FBSinginSuccessOrFailed", "SUCCESS");
		// Two skips and one solve reach the level popup through a solved last puzzle, so a level
		// time is kept.
		SkipPuzzles(play, 2);
		play.Do("wait 2");
		play.SolvePuzzle();
		play.Do("wait 2");
		Assert.True(Play.Active("LevelCompletePopUp"));
		Assert.Equal("Game Completed", Play.Text("LevelCompText"));
		// The kept time must fall between 7 and 30 seconds, and the popup shows it as 00:ss with
		// the fraction cut off, for example 9.7 shows as "00:09".
		float kept = PlayerPrefs.GetFloat("localBestTimeOfLev_1");
		Assert.InRange(kept, 7.0f, 30.0f);
		Assert.Equal(string.Format("00:{0:00}", (int)kept), Play.Text("TimeTxt"));
		Assert.Equal("110", Play.Text("CoinCountTxt"));
		// The three stocks sum to 23: 20 reveals, skips down from 2 to 0, 2 half reveals, and one
		// power-up given at the level's end.
		Assert.Equal(20 + 0 + 2 + 1, PlayerPrefs.GetInt("RevealWordCount") + PlayerPrefs.GetInt("SkipWordCount") + PlayerPrefs.GetInt("RevealHalfWordCount"));
		Assert.Equal("Login to Google Play for Leaderboard", Play.Text("AskToLogIn"));
		// The stub answers the sign-in at once, so the login button goes.
		play.Do("tap GPGSLoginBtn");
		Assert.False(Play.Active("GPGSLoginBtn"));
		Assert.Contains("[facebook] posted " + play.Folder + "/FBsnapShot.png", play.Do("tap fbShareBtn", "wait 0.5"));
		// Back at the menu the coins stay at 110, but the level restarts at puzzle 1.
		play.Do("tap MenuButton", "wait 2");
		Assert.True(Play.Active("Menu"));
		Assert.Equal("110", Play.Text("TotalCoinCount"));
		Assert.False(Play.Active("PlayArea"));
		Assert.Equal(1, PlayerPrefs.GetInt("PuzzleNumber"));
		AssertPuzzleLaidOut(1);
	}

	[Fact]
	public void LevelPopupShowsTheLeaderboardWhenSignedIn()
	{
		using Play play = new Play();
		// Signing in to Google Play first makes the level popup load the leaderboard instead of
		// asking to log in.
		play.Do("tap SettingsBtn", "wait 0.5", "tap GooglePlayLogin", "tap BackBtn", "wait 0.5");
		SkipPuzzles(play, 3);
		play.Do("wait 1");
		Assert.Equal("Loading Leaderboard", Play.Text("AskToLogIn"));
		Assert.False(Play.Active("GPGSLoginBtn"));
		play.Do("wait 2");
		// UoToX ranks the single time it has been sent as 1 and formats it as minutes:seconds,
		// here 0:07. With one entry only Rank1 appears.
		Assert.Equal("Player 0:07", Play.Text("PlayerName1"));
		Assert.True(Play.Active("Rank1"));
		Assert.False(Play.Active("Rank2"));
	}

	[Fact]
	public void SkipUsesOneSkipAndMovesOnToTheLevelPopupAfterTheLastPuzzle()
	{
		using Play play = new Play();
		play.StartGame();
		// The first skip takes one from the stock of 2.
		play.Do("tap SkipButton", "wait 2");
		Assert.Equal("1", Play.Text("SkipCount"));
		Assert.Equal("2", Play.Text("PuzzleNoText"));
		AssertPuzzleLaidOut(2);
		play.Do("tap SkipButton", "wait 2");
		AssertPuzzleLaidOut(3);
		// Two skips used the first-launch stock, so it is set to 1 for the third skip, which ends
		// the level and leaves the coins at 100.
		PlayerPrefs.SetInt("SkipWordCount", 1);
		play.Do("tap SkipButton", "wait 1");
		Assert.True(Play.Active("LevelCompletePopUp"));
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void RevealPutsOneLetterOfTheRowInPlaceAndLocksIt()
	{
		using Play play = new Play();
		play.StartGame();
		// One reveal uses one of the 20 in stock.
		play.Do("tap RevealButton", "wait 0.5");
		Assert.Equal("19", Play.Text("RevealCount"));
		// One letter, unless that letter was the last one out of place.
		List<QuestionScript> locked = LockedInPlace();
		Assert.True(locked.Count == 1 || locked.Count == Commands.Rows()[0].Count);
	}

	[Fact]
	public void HalfRevealCirclesTheWandAndFillsHalfTheWord()
	{
		using Play play = new Play();
		play.StartGame();
		// Within 0.3 s the wand is showing and the half-reveal stock has dropped from 2 to 1.
		// After 2 s more the wand is gone and touch is back.
		play.Do("tap RevealHalfWordButton", "wait 0.3");
		Assert.True(Play.Active("MagicWand"));
		Assert.Equal(1, PlayerPrefs.GetInt("RevealHalfWordCount"));
		play.Do("wait 2");
		Assert.False(Play.Active("MagicWand"));
		// Row 1 is APPLE, five letters, so half of it is 2 or 3 tiles.
		List<QuestionScript> locked = LockedInPlace();
		// Half the word, or all of it when the rest was already in place.
		Assert.True(locked.Count == 2 || locked.Count == 3 || locked.Count == 5);
		Assert.False(Play.GamePlay.m_bIsTouchDisabled);
	}

	[Fact]
	public void PowerUpAtZeroOpensThePurchaseScreenWhichBuysWithCoinsOrSendsToTheCoinShop()
	{
		using Play play = new Play();
		// With no reveals left, the Reveal tap opens the purchase screen in place of the power-up
		// menu.
		PlayerPrefs.SetInt("RevealWordCount", 0);
		play.StartGame();
		play.Do("tap RevealButton", "wait 0.5");
		Assert.True(Play.Active("PurchaseScreen"));
		Assert.False(Play.Active("PowerUpMenu"));
		// The count text follows the option tapped: 10 at first, then 1 for PowerUp1 and 3 for
		// PowerUp3.
		Assert.Equal("10", Play.Text("plus_2_Count"));
		play.Do("tap PowerUp1Off");
		Assert.Equal("1", Play.Text("plus_2_Count"));
		play.Do("tap PowerUp3Off");
		Assert.Equal("3", Play.Text("plus_2_Count"));
		// With 100 coins, buying PowerUp2 sends to the coin shop instead of buying.
		play.Do("tap PowerUp2Off", "tap plus_2", "wait 0.2");
		Assert.True(Play.Active("CoinShop"));
		Assert.False(Play.Active("PurchaseScreen"));
		play.Do("tap cancelBtn");

		// With 1000 coins, plus_4 buys: reveals go from 0 to 32 and coins drop to 300, so this buy
		// costs 700.
		PlayerPrefs.SetInt("TotalAvaliableCoin", 1000);
		play.Do("tap shopBtn", "wait 0.2", "tap plus_4", "wait 0.2");
		Assert.False(Play.Active("PurchaseScreen"));
		Assert.Equal(32, PlayerPrefs.GetInt("RevealWordCount"));
		Assert.Equal("32", Play.Text("RevealCount"));
		Assert.Equal(300, Coins);
		play.Do("tap shopBtn", "wait 0.2", "tap CancelBtn");
		Assert.False(Play.Active("PurchaseScreen"));
		Assert.True(Play.Active("PowerUpMenu"));
	}

	[Fact]
	public void CoinShopAsksTheStoreAndAddsNoCoinsWhenUnpaid()
	{
		using Play play = new Play();
		// The store stub answers unpaid unless a test says otherwise, so the 200-coin tap closes
		// the shop and adds nothing.
		play.StartGame();
		play.Do("tap coinAddBtn");
		Assert.True(Play.Active("CoinShop"));
		Assert.Contains("[store] InAppConsumable product 1: not paid", play.Do("tap 200Coin"));
		Assert.False(Play.Active("CoinShop"));
		Assert.Equal(100, Coins);
		// Cancel closes the shop without any store request and gives touch back.
		Assert.DoesNotContain("[store]", play.Do("tap coinAddBtn", "tap cancelBtn"));
		Assert.False(Play.Active("CoinShop"));
		Assert.False(Play.GamePlay.m_bIsTouchDisabled);
	}

	[Fact]
	public void BackToTheMenuKeepsTheTimeAndStartCarriesOnWithItAfterARestart()
	{
		string folder;
		using(Play play = new Play())
		{
			folder = play.Folder;
			play.StartGame();
			// StartGame's 1.5 s, the 3 s wait and the back tap leave the saved LevelTime between 4
			// and 5 seconds.
			play.Do("wait 3", "tap backBtn", "wait 0.5");
			Assert.True(Play.Active("Menu"));
			Assert.False(Play.Active("PlayArea"));
			Assert.InRange(PlayerPrefs.GetFloat("LevelTime"), 4.0f, 5.0f);
			// The 5 s spent on the menu do not count, so the clock shows 00:04 again.
			play.Do("wait 5", "tap StartBtn", "wait 0.5");
			Assert.Equal("00:04", Play.Text("PlayAreaTimerText"));
			play.Do("tap backBtn", "wait 0.5");
		}
		// A second Play on the same folder reads the saved prefs. After 1.5 s the clock shows the
		// kept time plus about 1.32 s, with the fraction cut off: 4.8 kept gives 6.12, shown as
		// "00:06".
		using(Play again = new Play(folder))
		{
			float kept = PlayerPrefs.GetFloat("LevelTime");
			again.Do("tap StartBtn", "wait 1.5");
			Assert.Equal(string.Format("00:{0:00}", (int)(kept + 1.32f)), Play.Text("PlayAreaTimerText"));
		}
	}

	[Fact]
	public void BonusCoinsCountInOnceTheTimerHasRunOutAndTheTimerStartsAgain()
	{
		using Play play = new Play();
		// A tap before the bonus timer runs out adds nothing.
		play.Do("tap coinBase", "wait 1");
		Assert.Equal(100, Coins);
		// BonusCoinsDay holds DateTime.ToBinary as text, and moving it a minute into the past
		// makes the bonus due.
		PlayerPrefs.SetString("BonusCoinsDay", DateTime.Now.AddMinutes(-1).ToBinary().ToString());
		play.Do("wait 0.1", "tap coinBase");
		// Right after the tap the saved coins are 110, and a second later the menu text reads 200.
		Assert.Equal(110, Coins);
		play.Do("wait 1");
		Assert.Equal("200", Play.Text("TotalCoinCount"));
		// The next bonus is set at least 29 minutes ahead.
		Assert.True(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("BonusCoinsDay"))) > DateTime.Now.AddMinutes(29));
	}

	[Fact]
	public void SettingsSwitchNotificationsSoundTracksAndSignIns()
	{
		using Play play = new Play();
		play.Do("tap SettingsBtn", "wait 0.5");
		Assert.True(Play.Active("Settings"));
		play.Do("tap pushNotification");
		Assert.Equal("Off", Play.Text("pushNotificationText"));
		Assert.Equal(0, PlayerPrefs.GetInt("PushNotification"));
		// The first SoundonOff tap stops track1. The second starts the music again, and
		// Button3_off switches it to track3.
		Assert.Contains("music: track1 stopped", play.Do("tap SoundonOff", "show"));
		Assert.Contains("music: track3 playing", play.Do("tap SoundonOff", "tap Button3_off", "show"));
		Assert.True(Play.Active("sound3") && Play.Active("Button1_off"));
		// The stubs answer sign-in and sign-out at once, so each tap swaps the login and logout
		// buttons straight away.
		play.Do("tap GooglePlayLogin");
		Assert.True(Play.Active("GooglePlayLogout") && !Play.Active("GooglePlayLogin"));
		play.Do("tap GooglePlayLogout");
		Assert.True(Play.Active("GooglePlayLogin"));
		play.Do("tap FaceBookLogin");
		Assert.True(Play.Active("FaceBookLogout") && !Play.Active("FaceBookLogin"));
		play.Do("tap FaceBookLogout");
		Assert.True(Play.Active("FaceBookLogin"));
		play.Do("tap BackBtn", "wait 0.5");
		Assert.False(Play.Active("Settings"));
		play.Do("tap SettingsBtn", "wait 0.5");
		Assert.True(Play.Active("Settings"));
	}

	[Fact]
	public void RemoveAdsIsAStorePurchaseThatWhenPaidRemovesTheButtonAndStopsAds()
	{
		using Play play = new Play();
		// Unpaid, the tap leaves the button in place.
		Assert.Contains("not paid", play.Do("tap RemoveAdsBtn"));
		Assert.True(Play.Active("RemoveAdsBtn"));
		// UoToX state is static and tests run one at a time, so the finally sets the store back to
		// unpaid even if the tap throws.
		try
		{
			UoToX.StoreAnswersPaid(true);
			play.Do("tap RemoveAdsBtn");
		}
		finally
		{
			UoToX.StoreAnswersPaid(false);
		}
		// A paid removal hides the button, saves IsRemoveAdsSucceed as 1, and opening settings
		// afterwards asks for no ad.
		Assert.False(Play.Active("RemoveAdsBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAdsSucceed"));
		Assert.DoesNotContain("[ads]", play.Do("tap SettingsBtn", "wait 0.5"));
	}

	[Fact]
	public void RestartAfterTheConfirmationStartsTheGameOver()
	{
		using Play play = new Play();
		play.StartGame();
		play.SolvePuzzle();
		// The test reaches puzzle 2 and goes back to the menu. The restart popup stub answers yes,
		// so progress drops to puzzle 1 with no stars and every tile movable.
		play.Do("wait 1", "tap continueBtn", "wait 2", "tap backBtn", "wait 0.5");
		Assert.Contains("[popup] Do you want to restart the game? -> yes", play.Do("tap RestartBtn", "wait 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("PuzzleNumber"));
		Assert.Equal(0, PlayerPrefs.GetInt("3StarCount"));
		AssertPuzzleLaidOut(1);
		Assert.All(Commands.Rows().SelectMany(row => row), tile => Assert.True(tile.m_bIsTextEnabled));
	}

	[Fact]
	public void SoundEffectsFollowTheSoundSettingAndAdsAreAskedForWhereTheScriptsAsk()
	{
		using Play play = new Play();
		AudioSource effects = GameObject.Find("PlaySoundEffect").audio;
		// The settings tap plays an effect, shows a full-screen ad and hides the banner.
		string asked = play.Do("tap SettingsBtn", "wait 0.5");
		Assert.True(effects.isPlaying);
		Assert.Contains("[ads] Show_FullScreen_Ads", asked);
		Assert.Contains("[ads] Hide_Banner_Ads", asked);
		// With sound switched off and the source stopped by hand, isPlaying can only turn true if
		// the Start tap plays a new effect.
		play.Do("tap SoundonOff", "tap BackBtn", "wait 0.5");
		effects.Stop();
		play.Do("tap StartBtn", "wait 0.5");
		Assert.False(effects.isPlaying);
	}

	[Fact]
	public void ProgressSurvivesARestartAndTheLevelResumesAtTheSavedPuzzle()
	{
		string folder;
		using(Play play = new Play())
		{
			folder = play.Folder;
			play.StartGame();
			play.SolvePuzzle();
			// Solving puzzle 1 and continuing saves puzzle 2 and 110 coins, which the second Play
			// on the same folder picks up.
			play.Do("wait 1", "tap continueBtn", "wait 2");
		}
		using(Play again = new Play(folder))
		{
			again.Do("tap StartBtn", "wait 0.5");
			Assert.Equal("2", Play.Text("PuzzleNoText"));
			Assert.Equal("110", Play.Text("CoinCountText"));
			AssertPuzzleLaidOut(2);
		}
	}
}
