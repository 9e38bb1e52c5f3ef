/*
 * These tests check the game's Android hooks: the rating page, leaderboard sign-in and submit,
 * sharing, interstitial ads and the back-key exit dialog. Each test starts a fresh run through
 * Game's helpers, sends text commands and then checks PlayerPrefs, engine statics and printed
 * lines. Printed clears the buffer on each call, so each assertion sees only the output that came
 * after the previous call.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>Through the Android kit: rate, leaderboard, share, ads, back key.</summary>
public class AndroidTests
{
	[Fact]
	public void RateOpensTheStoresRatingPage()
	{
		Menu();
		Do("click Button_Rate");
		Assert.Contains("rate page: market://details?id=com.", Printed());
	}

	[Fact]
	public void LeaderboardSignsInSubmitsTheBestScoreAndShowsTheBoard()
	{
		Menu();
		// The best score is stored under "BS" before the click. Raising it to 30 for the second
		// click checks that the current value is submitted.
		PlayerPrefs.SetInt("BS", 25);
		Do("click Button_Leaderboard");
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Contains("leaderboard leaderboard_easy: 25", Printed());
		PlayerPrefs.SetInt("BS", 30);
		Do("click Button_Leaderboard");
		Assert.Contains("leaderboard leaderboard_easy: 30", Printed());
	}

	[Fact]
	public void LeaderboardWithNoBestScoreShowsTheBoardWithoutASubmit()
	{
		Menu();
		Do("click Button_Leaderboard");
		string printed = Printed();
		Assert.Contains("leaderboard leaderboard_easy: no score", printed);
		Assert.DoesNotContain("submitScore", printed);
	}

	[Fact]
	public void LeaderboardOfflineWarnsOnceAClickAndWorksAgain()
	{
		Menu();
		PlayerPrefs.SetInt("BS", 25);
		// With the connection forced offline, the first click must print the failure exactly once
		// and must not open the board.
		GooglePlayConnection.instance.offline = true;
		Do("click Button_Leaderboard");
		string printed = Printed();
		Assert.Single(Regex.Matches(printed, "Connectivity Failure. Try again after some time."));
		Assert.DoesNotContain("leaderboard leaderboard_easy", printed);
		// A second click still plays the tap sound and warns exactly once more, so warnings do not
		// pile up across clicks.
		Do("click Button_Leaderboard");
		printed = Printed();
		Assert.Contains("sound: tap", printed);
		Assert.Single(Regex.Matches(printed, "Connectivity Failure"));
	}

	[Fact]
	public void ShareSendsTheScoresAndPictureThenWaitsFiveSeconds()
	{
		Playing();
		PlayerPrefs.SetInt("BS", 25);
		Put(0.6f, -0.5f);
		Do("tap", "wait 1.5");
		GameOver();
		// This drops the game-over output so that the share assertions see only the share.
		Printed();
		Do("click Button_Share");
		string printed = Printed();
		Assert.Contains("share: 1 on #", printed);
		Assert.Contains(". My top is 25. Can you beat me?", printed);
		Assert.Contains("picture: sharePicture", printed);
		// At 4.5 s the share is still blocked. After a further 0.6 s, 5.1 s have passed and
		// sharing works again.
		Do("wait 4.5", "click Button_Share");
		Assert.DoesNotContain("share:", Printed());
		Do("wait 0.6", "click Button_Share");
		Assert.Contains("share: 1 on #", Printed());
	}

	[Fact]
	public void AdsAreSetUpOnceLoadedAndShownWhenAskedAndOnTheSixthGameOver()
	{
		Menu(4);
		AndroidAdMobController ads = AndroidAdMobController.instance;
		Assert.True(ads.IsInited);
		Assert.True(ads.childDirected);
		Assert.Contains("strategy", ads.keywords);
		Assert.Single(All<AndroidAdMobController>());
		Assert.Contains("interstitial loaded", Printed());

		gv.showads = true;
		Do("wait 0.1");
		// Carriage returns are removed so the exact comparison does not depend on the platform's
		// line endings.
		Assert.Equal("interstitial shown\ninterstitial loaded\n", Printed().Replace("\r", ""));

		for (int i = 1; i <= 6; i++)
		{
			Do("click Button_Play", "wait 1.5");
			Printed();
			GameOver();
			// Printed is cleared before each game over, so only that game over's output is
			// checked. Of six game overs, only the sixth shows an interstitial.
			Assert.Equal(i == 6, Printed().Contains("interstitial shown"));
		}
	}

	[Fact]
	public void BackKeyFreezesTimeNoGoesOnAndYesQuits()
	{
		Menu();
		Do("back");
		Assert.Contains("dialog: Confirm !! Do you really want to exit?", Printed());
		Assert.Equal(0f, Time.timeScale);
		// With timeScale at 0, timeSinceLevelLoad must not move during the one-second wait.
		float frozen = Time.timeSinceLevelLoad;
		Do("wait 1");
		Assert.Equal(frozen, Time.timeSinceLevelLoad);
		Do("no");
		Assert.Equal(1f, Time.timeScale);

		Boot();
		// Program.Main reads this script from standard input. After quitting, the last "wait 1"
		// must not carry the output to a "t=5." line.
		Console.SetIn(new StringReader("wait 4\nback\nyes\nwait 1\n"));
		Program.Main();
		string printed = Printed();
		Assert.Contains("quit", printed);
		Assert.DoesNotContain("t=5.", printed);
	}
}
