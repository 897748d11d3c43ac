/*
 * Drives matches through the player's typed taps and holds, then checks the HUD screens and the
 * live objects. QuickMatch leads from the splash to kick-off on the medium field; TakeTheBall
 * holds shoot at kick-off until the player's car takes the ball. MyCar, Ball and Player find the
 * live objects again on each call, and Score reads the HUD score label. Actions placed between the
 * lines record values or move objects at exactly that point of the play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The match, typed into the player: a quick match on the medium field, ARGENTINA against team 8.</summary>
public class MatchTests
{
	/// <summary>
	/// Pieces: the splash wait, the quick-match button, two team taps with waits, the stadium, then
	/// the two taps that start the match.
	/// </summary>
	static readonly object[] QuickMatch = { "wait 4", "tap 122 240", "tap 61 23", "wait 0.6", "tap 183 23", "wait 1.5", "tap 240 226", "tap 415 290", "wait 0.5", "tap 390 290" };
	/// <summary>At kick-off the shoot button, held, drives the player's car to the ball, which it takes.</summary>
	static readonly object[] TakeTheBall = { "wait 3", "hold 440 250 1", "wait 0.1" };

	public MatchTests()
	{
		Play.NewPrefs();
	}

	static object[] Lines(params object[][] parts)
	{
		return parts.SelectMany(p => p).ToArray();
	}

	static JRouteCar MyCar()
	{
		// Objects are searched again on each call because the player's car can change during play.
		return UnityEngine.Object.FindObjectsOfType(typeof(JRouteCar)).Cast<JRouteCar>().First(c => c.isMyCar);
	}

	static Rigidbody Ball()
	{
		return ((JBallControlOutsideAndGoal)UnityEngine.Object.FindObjectOfType(typeof(JBallControlOutsideAndGoal))).ball;
	}

	static string Score(string screen)
	{
		// The score label sits at x 315; splitting on quotes gives text such as "1 - 0".
		return screen.Split('\n').First(l => l.StartsWith("label 315,")).Split('"')[1];
	}

	[Fact]
	public void AQuickMatchKicksOffPlaysBothHalvesAndEndsWithTheScoreTheHudShowed()
	{
		// The two short waits after kick-off give the screen with the "1st Half" banner and then
		// the one without it.
		List<object> lines = Lines(QuickMatch, new object[] { "wait 2.9", "wait 0.2" }).ToList();
		// Up to a hundred 5-second waits, each followed by a tap at 235 185, give the match time
		// to play out both halves; the final tap at 98 290 leaves the result screen.
		for (int i = 0; i < 100; i++) lines.AddRange(new[] { "wait 5", "tap 235 185" });
		lines.Add("tap 98 290");
		string[] screens = MenuTests.Screens(Play.Run(lines.ToArray()));

		string kickOff = screens.First(s => s.StartsWith("hummerfootball_medium"));
		foreach (string shown in new[] { "\"0:00\"", "\"1st\"", "\"0 - 0\"", "\"ARGENTINA\"", "\"ENGLAND\"" }) Assert.Contains(shown, kickOff);
		// The banner appears on the screen after kick-off, and by the next screen both the banner
		// and the 0:00 clock are gone.
		Assert.Contains("\"1st Half\"", screens[Array.IndexOf(screens, kickOff) + 1]);
		Assert.DoesNotContain("\"1st Half\"", screens[Array.IndexOf(screens, kickOff) + 2]);
		Assert.DoesNotContain("\"0:00\"", screens[Array.IndexOf(screens, kickOff) + 2]);
		Assert.Contains(screens, s => s.Contains("\"2nd\""));
		int end = Array.FindIndex(screens, s => s.StartsWith("quickmatchfinished"));
		// The HUD of the last screen before the result screen holds the final score, which must
		// match the two numbers the result screen shows.
		string[] hud = Score(screens[end - 1]).Split(" - ");
		Assert.Contains("147,112,50,50 \"" + hud[0] + "\"", screens[end]);
		Assert.Contains("288,112,50,50 \"" + hud[1] + "\"", screens[end]);
		Assert.NotEqual("0 - 0", Score(screens[end - 1]));
		Assert.Contains(screens.Skip(end), s => s.StartsWith("StartMenu"));
		Assert.Empty(Engine.errors);
	}

	static JCarPlayer Player()
	{
		return (JCarPlayer)MyCar().GetComponent(typeof(JCarPlayer));
	}

	[Fact]
	public void TheButtonsTakeAndShootChangeCarAndCameraAndTheJoystickDrives()
	{
		var seen = new List<object>();
		// The local function returns an Action, so value() runs when the player reaches that
		// Action and not when the script is built.
		Action note(Func<object> value) => () => seen.Add(value());
		Play.Run(Lines(QuickMatch, TakeTheBall, new object[] { note(() => Player().myCarBallFrontKeeper.isBallMine), "hold 440 250 0.5",
			note(() => Ball().velocity), note(() => MyCar()), "tap 290 290", note(() => MyCar()),
			note(() => Play.Globals().carCameraPosition), "tap 158 290", note(() => Play.Globals().carCameraPosition), "tap 158 290",
			note(() => Play.Globals().carCameraPosition), "tap 158 290", note(() => Play.Globals().carCameraPosition),
			note(() => MyCar().transform.position), "hold 70 150 1", note(() => MyCar().transform.position) }));

		// seen holds, in order: ball held, ball velocity, car before and after the change-car tap,
		// four camera positions, and the car position before and after the joystick hold.
		Assert.True((bool)seen[0]);
		Assert.True(((Vector3)seen[1]).x < -20);
		Assert.NotSame(seen[2], seen[3]);
		// Camera positions from three presses in a row: 2, then 3, then back to 1, then 2.
		Assert.Equal(new object[] { 2, 3, 1, 2 }, seen.Skip(4).Take(4));
		// Holding the joystick up for one second must move the car more than 5 units.
		Assert.True(Vector3.Distance((Vector3)seen[8], (Vector3)seen[9]) > 5);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void APassSendsTheBallOnFromTheCar()
	{
		bool held = false;
		// A short hold on the pass button at 357 250 gives up the ball, records the shot time and
		// sends the ball faster than 20.
		Play.Run(Lines(QuickMatch, TakeTheBall, new object[] { "hold 357 250 0.3", (Action)(() => held = Player().myCarBallFrontKeeper.isBallMine) }));

		Assert.False(held);
		Assert.True(Player().lastShootTime > 0);
		Assert.True(Ball().velocity.magnitude > 20);
	}

	/// <summary>The test's own step: the ball is put just inside a goal mouth, -x the opponent's goal, +x the player's.</summary>
	static Action BallInGoal(float side)
	{
		// The ball is put at x = side × 64 (−64 or 64) and at height 1, which puts it just inside
		// that goal mouth.
		return () => Ball().position = new Vector3(side * 64, 1, 0);
	}

	[Fact]
	public void AGoalCountsOnceShowsTheScorerReplaysAndRestartsFromTheKickOffPlaces()
	{
		Vector3[] start = null, after = null;
		// Kick-off positions of every car are taken 0.1 s after kick-off and again after the
		// restart, and they are compared in the same search order.
		Func<Vector3[]> places = () => UnityEngine.Object.FindObjectsOfType(typeof(JRouteCar)).Select(c => ((Component)c).transform.position).ToArray();
		string[] screens = MenuTests.Screens(Play.Run(Lines(QuickMatch, new object[] { "wait 0.1", (Action)(() => start = places()), "wait 4",
			BallInGoal(-1), "wait 1", "wait 3", "wait 8", "tap 235 185", (Action)(() => after = places()), "wait 1" })));

		// Counting back from the end, the five typed lines give: the goal screen, the camera
		// button after 3 s, the pause after 8 s, the tap, and the last wait.
		string goal = screens[screens.Length - 5];
		Assert.Equal("1 - 0", Score(goal));
		Assert.Contains("\"GOAL\"", goal);
		Assert.Contains("\"ARGENTINA\" arialbd28yellow", goal);
		Assert.Contains("but_cam1", screens[screens.Length - 4]);
		Assert.Contains("\"GAME PAUSED\"", screens[screens.Length - 3]);
		// Every car must be back within 0.01 of its kick-off place.
		Assert.All(start.Zip(after), p => Assert.True(Vector3.Distance(p.First, p.Second) < 0.01));
		// The score is still 1-0 after the replay and the restart, so the goal counted only once.
		Assert.Equal("1 - 0", Score(screens.Last()));
		Assert.Equal((1, 0), (Play.Globals().myMatchGoalScore, Play.Globals().opponentMatchGoalScore));
	}

	[Fact]
	public void ThePauseButtonOpensTheQuitPopupWhichResumesOrQuitsAndHelpShowsBothPages()
	{
		float resumed = 0;
		// Counting back from the end, the ten typed lines give: wait, pause, wait, resume, pause,
		// help, next page, close, pause, quit.
		string[] screens = MenuTests.Screens(Play.Run(Lines(QuickMatch, new object[] { "wait 4", "tap 452 76", "wait 1", "tap 150 170",
			(Action)(() => resumed = Time.timeScale), "tap 452 76", "tap 192 296", "tap 430 60", "tap 235 300", "tap 452 76", "tap 320 170" })));

		Assert.Contains("\"QUIT GAME? \"", screens[screens.Length - 9]);
		// The one-second wait under the popup prints the same first line as the popup itself.
		Assert.Equal(screens[screens.Length - 9].Split('\n')[0], screens[screens.Length - 8].Split('\n')[0]);
		Assert.DoesNotContain("QUIT GAME", screens[screens.Length - 7]);
		// timeScale is read right after the resume tap and must be back at 1.
		Assert.Equal(1, resumed);
		// Help opened from the pause popup shows the first page, then the second, then closes.
		Assert.Contains("\"textureHelp\"", screens[screens.Length - 5]);
		Assert.Contains("\"textureHelp2\"", screens[screens.Length - 4]);
		Assert.DoesNotContain("textureHelp", screens[screens.Length - 3]);
		Assert.StartsWith("StartMenu", screens.Last());
	}

	[Theory]
	[InlineData(1, "tap 80 226", "hummerfootball_small", 2)]
	[InlineData(3, "tap 400 226", "hummerfootball_big", 4)]
	public void TheSmallAndBigFieldsPlayWithTheirCarCount(int field, string stadium, string scene, int cars)
	{
		int[] count = null;
		// Field 1 is the small stadium and field 3 the big one. FullVersion is needed because the
		// lite build disables both buttons. The "look" line asks for the screen after the
		// 30-second wait.
		string output = Play.Run(Lines(new object[] { "wait 4", Play.FullVersion, "tap 122 290", "tap 61 23", "wait 0.6", "tap 183 23", "wait 1.5", stadium, "tap 415 290",
			"wait 0.5", "tap 390 290", "wait 30", (Action)(() => count = UnityEngine.Object.FindObjectsOfType(typeof(JRouteCar)).Cast<JRouteCar>()
				.GroupBy(c => c.isMyTeam).Select(g => g.Count()).ToArray()), "look" }));

		Assert.StartsWith("scene " + scene, Play.Last(output));
		Assert.Equal(field, Play.Globals().gFieldType);
		// Grouping by isMyTeam gives two counts. Both are equal, so the order of the groups does
		// not matter.
		Assert.Equal(new[] { cars, cars }, count);
		Assert.DoesNotContain("\"0:00\"", Play.Last(output));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DrivingShiftsUpGoingForwardAndReverseGearDrivesBackwards()
	{
		var seen = new List<object>();
		// InverseTransformDirection gives the speed along the car's own forward axis, so a
		// negative z means driving backwards whatever the heading.
		Action note = () => seen.Add((MyCar().CurrentGear, MyCar().transform.InverseTransformDirection(MyCar().rigidbody.velocity).z));
		Play.Run(Lines(QuickMatch, new object[] { "wait 3.5", "hold 70 300 1", note, "hold 70 150 2.5", note }));

		var (reverseGear, reverseSpeed) = ((int, float))seen[0];
		var (forwardGear, forwardSpeed) = ((int, float))seen[1];
		Assert.Equal(0, reverseGear);
		// Holding the joystick down selects gear 0, and the car must back up faster than 3.
		Assert.True(reverseSpeed < -3);
		Assert.True(forwardGear >= 3);
		Assert.True(forwardSpeed > 10);
	}

	[Theory]
	[InlineData("hold 440 310 0.1", 0, 25, 0, 0.1)]
	[InlineData("hold 440 250 0.5", 25, 100, 0.1, 0.3)]
	public void AShotsPowerComesFromTheHoldAndItsLiftFromTheReleaseHeight(string shot, float minSpeed, float maxSpeed, float minLift, float maxLift)
	{
		Vector3 v = new Vector3();
		Play.Run(Lines(QuickMatch, TakeTheBall, new object[] { shot, (Action)(() => v = Ball().velocity) }));

		Assert.InRange(v.magnitude, minSpeed, maxSpeed);
		// v.y / |v| is the sine of the lift angle: 0.1 is about 5.7° and 0.3 about 17.5°.
		Assert.InRange(v.y / v.magnitude, minLift, maxLift);
	}

	[Theory]
	[InlineData(-1, 1, 0)]
	[InlineData(1, 0, 1)]
	public void AGoalIsCreditedToTheSideWhoseOpponentsGoalTheBallEnters(float side, int mine, int theirs)
	{
		// Side −1 puts the ball in the opponent's goal, giving 1-0; side +1 puts it in the
		// player's own goal, giving 0-1.
		Play.Run(Lines(QuickMatch, new object[] { "wait 4", BallInGoal(side), "wait 1" }));

		Assert.Equal((mine, theirs), (Play.Globals().myMatchGoalScore, Play.Globals().opponentMatchGoalScore));
	}

	[Fact]
	public void TheOutsideCameraPointsAnEdgeArrowAtATeamCarBehindItOnTheSideItIsOn()
	{
		Action behindOnTheLeft = () =>
		{
			Transform camera = ((CarOverlayScript)UnityEngine.Object.FindObjectOfType(typeof(CarOverlayScript))).myCamera.transform;
			Component mate = UnityEngine.Object.FindObjectsOfType(typeof(JRouteCar)).Cast<JRouteCar>().First(c => c.isMyTeam && !c.isMyCar);
			// Puts a teammate 10 units behind the camera and 30 to its left, out of view.
			mate.transform.position = camera.position - camera.forward * 10 - camera.right * 30;
		};
		string screen = Play.Last(Play.Run(Lines(QuickMatch, new object[] { "wait 3", "tap 158 290", behindOnTheLeft, "wait 0.02" })));

		string arrow = screen.Split('\n').Single(l => l.Contains("\"healthBarImageUcgen\""));
		// The arrow is drawn at x 0, on the left edge, with a y between 140 and 180, and turned
		// −90.
		Assert.StartsWith("texture 0,", arrow);
		Assert.InRange(float.Parse(arrow.Split(',')[1]), 140, 180);
		Assert.EndsWith("turned -90", arrow);
	}

	[Fact]
	public void TheAssistGridOfTheComputerTeamIsCentredOnTheBall()
	{
		Transform[] silhouettes = Enumerable.Range(0, 9).Select(i => new GameObject().transform).ToArray();
		// The grid is centred on the ball at the origin, inside bounds of x ±50 and z ±30, with no
		// cars on either team.
		AIPositionGenerator.calculateAvailablePointsInAssistRectangle(0.4f, 0.4f, new Vector3(), new Vector3(-50, 0, 0), new Vector3(50, 0, 0),
			new Vector3(0, 0, 30), new Vector3(0, 0, -30), new Vector3(), 0, new JCarPlayer[0], new JCarPlayer[0], silhouettes);

		// Three distinct x values and three distinct z values mean the nine silhouettes fill a 3 ×
		// 3 grid around the ball.
		Assert.Equal(new float[] { -10, 0, 10 }, silhouettes.Select(s => s.position.x).Distinct().OrderBy(x => x));
		Assert.Equal(new float[] { -6, 0, 6 }, silhouettes.Select(s => s.position.z).Distinct().OrderBy(z => z));
	}
}
