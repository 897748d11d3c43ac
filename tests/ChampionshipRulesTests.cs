/*
 * Tests the championship rules by calling GameGlobals directly, with no typed screens. Start
 * builds a fresh GameGlobals through the engine and makes team 0 the player's. PlayDay then sets
 * the player's score for the current day and calls calculateALLMatchScores, which records every
 * match of that day, before it advances gGameDay. The tests check the group standings, the
 * round-of-16 draw, knockout progress, elimination and reading a saved tournament back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The championship rules in GameGlobals, on a GameGlobals started by the engine's loop.</summary>
public class ChampionshipRulesTests
{
	/// <summary>
	/// Engine.Reset comes before Engine.Build, and one Frame is run so the engine starts the new
	/// GameGlobals before any test touches it.
	/// </summary>
	static GameGlobals Start(bool newPrefs = true)
	{
		// Passing false keeps the prefs file from an earlier Start, which is how the save test
		// reads its tournament back.
		if (newPrefs) Play.NewPrefs();
		Engine.Reset();
		GameGlobals globals = null;
		Engine.Build("rules", () => globals = (GameGlobals)new GameObject().AddComponent(typeof(GameGlobals)));
		Engine.Frame();
		// Team 0 is pinned as the player's team whatever the start chose, so findMyOpponentId and
		// the standings asserts can index team 0.
		globals.gMyTeamId = 0;
		return globals;
	}

	/// <summary>Plays the current day with the player's score, as the result screen does, and moves on.</summary>
	static void PlayDay(GameGlobals globals, int mine, int theirs)
	{
		// The scores must be set before calculateALLMatchScores, which records the current day;
		// the day moves on only afterwards, so the next call scores the following day.
		globals.myMatchGoalScore = mine;
		globals.opponentMatchGoalScore = theirs;
		globals.calculateALLMatchScores();
		globals.gGameDay++;
	}

	[Fact]
	public void AGroupDayUpdatesTheStandingsAndLeavesTheOtherDaysUnplayed()
	{
		GameGlobals globals = Start();
		int opponent = globals.findMyOpponentId();
		PlayDay(globals, 2, 1);

		// A 2-1 win gives team 0 three points, one win, two goals for and one against; the
		// opponent gets the mirror image with no points.
		Assert.Equal((3, 1, 2, 1), (globals.gTeamList[0].pts, globals.gTeamList[0].won, globals.gTeamList[0].f, globals.gTeamList[0].a));
		Assert.Equal((0, 1, 1, 2), (globals.gTeamList[opponent].pts, globals.gTeamList[opponent].lost, globals.gTeamList[opponent].f, globals.gTeamList[opponent].a));
		Assert.All(globals.gGroupMatchList, m => Assert.Equal(m.whichDay == 1 ? 1 : 0, m.status));
		foreach (MatchObject m in globals.gGroupMatchList.Where(m => m.whichDay == 1))
		{
			// After one day every team has played once, so a pair's points come only from this
			// match: a draw gives 1 + 1 = 2 and a decided match gives 3 + 0 = 3.
			int points = globals.gTeamList[m.team1.id].pts + globals.gTeamList[m.team2.id].pts;
			Assert.Equal(m.team1Score == m.team2Score ? 2 : 3, points);
		}
	}

	[Fact]
	public void TheRoundOf16PutsEachGroupWinnerFirstAndItsRunnerUpInTheMirrorSlot()
	{
		GameGlobals globals = Start();
		PlayDay(globals, 1, 0);
		PlayDay(globals, 1, 1);
		PlayDay(globals, 0, 3);

		// Ranks each group as the table screen does: by points, then goal difference, then lowest
		// id.
		for (int group = 1; group <= 8; group++)
		{
			TeamObject[] ranked = globals.gTeamList.Where(t => t.group == group)
				.OrderByDescending(t => t.pts).ThenByDescending(t => t.f - t.a).ThenBy(t => t.id).ToArray();
			Assert.Equal(ranked[0].id, globals.gRound16MatchList[group - 1].team1.id);
			// Runners-up go into the mirrored match: group 1's runner-up is team2 of match 7, and
			// group 3's winner is team1 of match 2 while its runner-up is team2 of match 5.
			Assert.Equal(ranked[1].id, globals.gRound16MatchList[8 - group].team2.id);
		}
	}

	[Fact]
	public void TheGroupWinnerIsFoundWhateverOrderThePointsArriveIn()
	{
		GameGlobals globals = Start();
		globals.gGameDay = 3;
		// Marking every group match as played, without scores, makes day 3 count as the end of the
		// groups. Only the points set below then decide group 3.
		for (int i = 0; i < globals.gGroupMatchList.Length; i++) globals.gGroupMatchList[i].status = 1;
		int[] group3 = globals.gTeamList.Where(t => t.group == 3).Select(t => t.id).ToArray();
		// The points are out of order on purpose: the 9-point team is second by id and the 6-point
		// team fourth, so a ranking that kept id order would fail.
		int[] points = { 3, 9, 0, 6 };
		for (int i = 0; i < 4; i++) globals.gTeamList[group3[i]].pts = points[i];

		globals.calculateALLMatchScores();

		Assert.Equal(group3[1], globals.gRound16MatchList[2].team1.id);
		Assert.Equal(group3[3], globals.gRound16MatchList[5].team2.id);
	}

	[Fact]
	public void KnockoutWinnersGoOnToTheFinalAndADrawSendsTeam2On()
	{
		GameGlobals globals = Start();
		PlayDay(globals, 3, 0);
		PlayDay(globals, 3, 0);
		PlayDay(globals, 3, 0);
		MatchObject mine = globals.gRound16MatchList.First(m => m.team1.id == 0 || m.team2.id == 0);
		// A 1-1 draw in the round of 16 must still send one team on; the assert below expects
		// team2.
		PlayDay(globals, 1, 1);

		int through = mine.team2.id;
		Assert.Contains(globals.gQuarterFinalsMatchList, m => m.team1.id == through || m.team2.id == through);
		// Quarter-final i takes as team1 the winner of round-of-16 match 2i. A level score counts
		// for team2 here too.
		for (int i = 0; i < 4; i++)
		{
			MatchObject first = globals.gRound16MatchList[2 * i];
			Assert.Equal(first.team1Score > first.team2Score ? first.team1.id : first.team2.id, globals.gQuarterFinalsMatchList[i].team1.id);
		}

		// Makes the player the first quarter-finalist, so two 2-0 wins carry that team through the
		// quarter-final and the semi-final.
		globals.gMyTeamId = globals.gQuarterFinalsMatchList[0].team1.id;
		PlayDay(globals, 2, 0);
		PlayDay(globals, 2, 0);
		Assert.True(globals.isIamInFinals);
		Assert.Contains(globals.gMyTeamId, new[] { globals.gFinalsMatchList[0].team1.id, globals.gFinalsMatchList[0].team2.id });
		MatchObject semi = globals.gSemiFinalsMatchList[1];
		int loser = semi.team1Score > semi.team2Score ? semi.team2.id : semi.team1.id;
		// The losing semi-finalist of the second semi-final becomes team2 of the third-place
		// match.
		Assert.Equal(loser, globals.g3rdFinalsMatchList[0].team2.id);
	}

	[Fact]
	public void AmIEliminatedLooksAtTheNextStageAndNeedsAWinInTheLastMatches()
	{
		GameGlobals globals = Start();
		PlayDay(globals, 0, 5);
		PlayDay(globals, 0, 5);
		Assert.False(globals.amIEliminated());
		globals.myMatchGoalScore = 0;
		globals.opponentMatchGoalScore = 5;
		// Day 3 is recorded without moving the day on. After three 0-5 defeats team 0 has no
		// points, and the assert expects it out.
		globals.calculateALLMatchScores();
		Assert.True(globals.amIEliminated());

		// Day 8 is a knockout day. Here amIEliminated reads the current match goals directly,
		// without calculateALLMatchScores: a level 2-2 counts as out and a 3-2 lead does not.
		globals.gGameDay = 8;
		globals.myMatchGoalScore = globals.opponentMatchGoalScore = 2;
		Assert.True(globals.amIEliminated());
		globals.myMatchGoalScore = 3;
		Assert.False(globals.amIEliminated());
	}

	[Fact]
	public void ASavedTournamentIsReadBackWithTheSameMatchesAndStandings()
	{
		GameGlobals globals = Start();
		PlayDay(globals, 2, 2);
		PlayDay(globals, 4, 1);
		globals.savePlayerPrefs();
		var standings = globals.gTeamList.Select(t => (t.pts, t.won, t.draw, t.lost, t.f, t.a)).ToArray();
		var matches = globals.gGroupMatchList.Select(m => (m.team1.id, m.team1Score, m.team2.id, m.team2Score, m.whichDay, m.whichGroup, m.status)).ToArray();

		// Start(false) builds a new GameGlobals on the prefs file that savePlayerPrefs just wrote.
		GameGlobals again = Start(false);
		again.loadPlayerPrefsDetails();

		// Two played days move gGameDay from 1 to 3, and the loaded value must match.
		Assert.Equal(3, again.gGameDay);
		Assert.Equal(standings, again.gTeamList.Select(t => (t.pts, t.won, t.draw, t.lost, t.f, t.a)).ToArray());
		Assert.Equal(matches, again.gGroupMatchList.Select(m => (m.team1.id, m.team1Score, m.team2.id, m.team2Score, m.whichDay, m.whichGroup, m.status)).ToArray());
		// The groups are not finished after two days, so the load must leave the round of 16
		// undrawn.
		Assert.Null(again.gRound16MatchList);
	}
}
