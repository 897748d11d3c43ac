/*
 * Plays whole championships by feeding typed lines to the player through Play.Run and reading the
 * screens it prints. NewChampionship buys the full version and taps through to day 1's briefing.
 * Match starts the briefing's match and ends it through GameLogicControl.matchFinished with fixed
 * goals and possession, and Day adds the continue tap on the result screen. Lines joins these
 * pieces into one script, and indexes counted from the end of the screen list follow the last
 * typed lines.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The championship screens, typed into the player. It is the full version's mode: each test buys
/// it in its own code, and ends each match the way the match does, with the scores set.
/// </summary>
public class ChampionshipTests
{
	/// <summary>New championship with team 0 (ARGENTINA) on the big field, up to day 1's briefing.</summary>
	static readonly object[] NewChampionship = { "wait 4", Play.FullVersion, "tap 100 190", "tap 61 23", "wait 1.2", "tap 400 225", "tap 400 290" };

	/// <summary>
	/// xUnit runs the constructor before each test, so every test starts with an empty prefs file
	/// and no kept leaderboard scores.
	/// </summary>
	public ChampionshipTests()
	{
		Play.NewPrefs();
		Social.Reset();
	}

	/// <summary>Plays the briefing's match and ends it with this score, as the match would.</summary>
	static object[] Match(int mine, int theirs)
	{
		// The Action runs when the player reads the line after it, which is after the tap that
		// starts the match and before the wait that shows the result screen.
		Action end = () =>
		{
			GameGlobals globals = Play.Globals();
			globals.myMatchGoalScore = mine;
			globals.opponentMatchGoalScore = theirs;
			// Possession is fixed at 60 to 40, and the result screen is expected to show it as
			// "(%60)".
			globals.myMatchPosessionScore = 60;
			globals.opponentMatchPosessionScore = 40;
			((GameLogicControl)UnityEngine.Object.FindObjectOfType(typeof(GameLogicControl))).matchFinished();
		};
		return new object[] { "wait 0.5", "tap 240 290", end, "wait 1.6" };
	}

	/// <summary>A day: the match, then continue on the result screen.</summary>
	static object[] Day(int mine, int theirs)
	{
		// The extra tap is the continue button on the result screen, which leads to the next day's
		// briefing.
		return Match(mine, theirs).Append("tap 240 290").ToArray();
	}

	static object[] Lines(params object[][] parts)
	{
		return parts.SelectMany(p => p).ToArray();
	}

	[Fact]
	public void ANewChampionshipPlaysDayOneAndReportsTheScoreToTheCupsBoard()
	{
		string output = Play.Run(Lines(NewChampionship, Match(2, 1)));
		string[] screens = MenuTests.Screens(output);
		GameGlobals globals = Play.Globals();

		string stadiums = screens.First(s => s.StartsWith("selectstadium"));
		Assert.Contains("\" but_smallfield\n", stadiums);
		Assert.Contains("\" but_bigfield\n", stadiums);
		string briefing = screens.First(s => s.StartsWith("briefing"));
		// Finds day 1's opponent from the same group match list the briefing reads, whichever side
		// team 0 is on.
		MatchObject first = globals.gGroupMatchList.First(m => m.whichDay == 1 && (m.team1.id == 0 || m.team2.id == 0));
		string opponent = globals.gTeamList[first.team1.id == 0 ? first.team2.id : first.team1.id].longName;
		Assert.Contains("\"" + opponent + "\" arialbd20yellow", briefing);
		Assert.Contains("\"Day\" arialbd28yellow", briefing);
		Assert.Contains("\"1\" arialbd48yellow", briefing);
		Assert.Contains(screens, s => s.StartsWith("hummerfootball_big"));

		string result = screens.Last();
		Assert.StartsWith("champmatchfinished", result);
		// 15000 is also the only score kept in the "big.cup" leaderboard, because this match was
		// played on the big field.
		foreach (string shown in new[] { "\"3000\"", "\"(%60)\"", "\"2000\"", "\"10000\"", "\"15000\"", "\"your score send to game center...\"" })
			Assert.Contains(shown, result);
		Assert.Equal(new long[] { 15000 }, Social.Sorted("big.cup"));
	}

	[Fact]
	public void TheTableRanksTheGroupTurnsToOtherGroupsAndGoesBackWhereItCameFrom()
	{
		string[] screens = MenuTests.Screens(Play.Run(Lines(NewChampionship, Match(2, 1),
			new object[] { "tap 60 290", "tap 180 20", "tap 30 20", "tap 60 290", "wait 1.6", "tap 240 290", "wait 0.5", "tap 400 290", "tap 60 290" })));
		GameGlobals globals = Play.Globals();

		// Counting back from the end, the nine typed lines give: table, GROUP D, GROUP C, result,
		// wait, continue, briefing, table, briefing.
		string table = screens[screens.Length - 9];
		Assert.StartsWith("table", table);
		Assert.Contains("\"GROUP C\"", table);
		// Team rows are the labels at x 25. The second piece of a quote split is the text between
		// the first pair of quotes.
		string[] rows = table.Split('\n').Where(l => l.StartsWith("label 25,")).Select(l => l.Split('"')[1]).ToArray();
		string[] ranked = globals.gTeamList.Where(t => t.group == 3).OrderByDescending(t => t.pts).ThenByDescending(t => t.f - t.a)
			.ThenBy(t => t.id).Select(t => t.longName).ToArray();
		Assert.Equal(ranked, rows);
		Assert.Contains("\"GROUP D\"", screens[screens.Length - 8]);
		Assert.Contains("\"GROUP C\"", screens[screens.Length - 7]);
		// The table opened from the result screen goes back to the result screen, and the one
		// opened from the briefing goes back to the briefing.
		Assert.StartsWith("champmatchfinished", screens[screens.Length - 6]);
		Assert.StartsWith("briefing", screens[screens.Length - 3]);
		Assert.StartsWith("table", screens[screens.Length - 2]);
		Assert.StartsWith("briefing", screens[screens.Length - 1]);
	}

	[Fact]
	public void AfterTheGroupsTheFinishedTableLeadsToTheRoundOf16DrawnFromTheStandings()
	{
		string[] screens = MenuTests.Screens(Play.Run(Lines(NewChampionship, Day(3, 0), Day(3, 0), Day(3, 0),
			new object[] { "tap 100 290", "wait 0.5", "tap 400 290" })));
		GameGlobals globals = Play.Globals();

		// The third day's continue shows the finished group table; tap 100 290 leads to the
		// briefing, and tap 400 290 opens the knockout table.
		Assert.StartsWith("groupsfinishedtable", screens[screens.Length - 4]);
		Assert.StartsWith("briefing", screens[screens.Length - 3]);
		string finals = screens.Last();
		Assert.StartsWith("finals_table", finals);
		foreach (MatchObject m in globals.gRound16MatchList)
		{
			Assert.Contains("\"" + m.team1.longName + "\"", finals);
			Assert.Contains("\"" + m.team2.longName + "\"", finals);
		}
	}

	[Fact]
	public void ContinueGoesToTheNextDayAndAnEliminatedTeamsChampionshipEnds()
	{
		// Four 0-4 days in a row are not needed to see continue work: a single defeat still leads
		// to day 2's briefing.
		string[] screens = MenuTests.Screens(Play.Run(Lines(NewChampionship, Day(0, 4))));
		Assert.StartsWith("briefing", screens.Last());
		Assert.Contains("\"2\" arialbd48yellow", screens.Last());

		// Three defeats leave team 0 without a knockout place, so leaving the finished group table
		// ends the championship at the start menu.
		screens = MenuTests.Screens(Play.Run(Lines(NewChampionship, Day(0, 4), Day(0, 4), Day(0, 4), new object[] { "tap 100 290" })));
		Assert.StartsWith("groupsfinishedtable", screens[screens.Length - 2]);
		Assert.StartsWith("StartMenu", screens.Last());
		Assert.Contains("continue_disabled", screens.Last());
		// The default of 1 makes this pass only if the key was actually written as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("gChampGameContinue", 1));
	}

	[Fact]
	public void WinningTheFinalEndsTheChampionshipFirstWithTheBonus()
	{
		string[] screens = MenuTests.Screens(Play.Run(Lines(NewChampionship, Day(3, 0), Day(3, 0), Day(3, 0), new object[] { "tap 100 290" },
			Day(2, 0), Day(2, 0), Day(2, 0), Match(1, 0), new object[] { "tap 240 290", "wait 1.6", "tap 60 290" })));

		// After three group wins, Day(2, 0) plays the round of 16, the quarter-final and the
		// semi-final; the final is then won 1-0. The last three screens follow the continue tap,
		// the wait and the menu tap.
		string finished = screens[screens.Length - 3];
		Assert.StartsWith("championshipgamefinished", finished);
		Assert.Contains("\"50000\"", finished);
		Assert.Contains("\"firstPlaceTexture\"", finished);
		Assert.StartsWith("StartMenu", screens.Last());
		Assert.Contains("continue_disabled", screens.Last());
		// Winning the championship resets the day to 1.
		Assert.Equal(1, Play.Globals().gGameDay);
	}

	[Fact]
	public void ASavedChampionshipContinuesAfterARestartOnTheSameDayWithTheSameStandings()
	{
		Play.Run(Lines(NewChampionship, Day(2, 1)));
		var standings = Play.Globals().gTeamList.Select(t => (t.pts, t.f, t.a)).ToArray();

		// This second run starts without NewPrefs, so it reads the prefs file saved by the first
		// run. FullVersion is an Action and prints no screen.
		string[] screens = MenuTests.Screens(Play.Run("wait 4", Play.FullVersion, "wait 0.02", "tap 100 240"));

		// screens[2] is the one printed after the 0.02 s wait, which follows setting the full
		// version.
		Assert.Contains("continuechampbut", screens[2]);
		Assert.StartsWith("briefing", screens.Last());
		Assert.Contains("\"2\" arialbd48yellow", screens.Last());
		Assert.Equal(standings, Play.Globals().gTeamList.Select(t => (t.pts, t.f, t.a)).ToArray());
	}

	[Fact]
	public void OnIOSTheScoresButtonShowsTheKeptLeaderboards()
	{
		// The platform is switched after leaving the result screen, so only the later start-menu
		// screen shows the scores button, and tap 400 170 opens the kept leaderboards.
		Action ios = () => Play.Globals().targetPlatform = GameGlobals.IOS;
		string output = Play.Run(Lines(NewChampionship, Match(2, 1), new object[] { "tap 400 290", ios, "wait 0.02", "tap 400 170" }));

		Assert.Contains("button 355,125,90,90 \"\" but_scores", Play.Last(output));
		Assert.Contains("leaderboard big.cup: 15000", output);
	}
}
