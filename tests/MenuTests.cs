using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The start, the splash and the menu screens, typed into the player as a user does.</summary>
public class MenuTests
{
	public MenuTests()
	{
		Play.NewPrefs();
	}

	[Fact]
	public void TheSplashLeadsToTheStartMenuWhoseLinksOpenTheirPagesWithMusicPlaying()
	{
		// No full version is bought here, so this run is the lite build.
		string output = Play.Run("wait 4", "tap 100 100", "tap 100 290", "tap 300 295");

		Assert.StartsWith("scene first", output);
		string menu = Play.Last(output);
		Assert.StartsWith("scene StartMenu", menu);
		// Carriage returns are removed so that each button line can be matched as ending in its
		// name followed by a newline.
		foreach (string button in new[] { "quickmatch", "fullversion", "moregames", "yuvarlakhelp", "jalderen" })
			Assert.Contains("\" " + button + "\n", menu.Replace("\r", ""));
		Assert.DoesNotContain("newchampbut", output);
		// Splitting on "open url: " gives one more piece than there are matches, so this asserts
		// exactly three opened pages.
		Assert.Equal(3, output.Split("open url: ").Length - 1);
		Assert.True(Play.Globals().obj.audio.isPlaying);
	}

	[Fact]
	public void AServedAdIsShownOpensItsLinkAndClosesToTheStartMenu()
	{
		using HttpListener server = new HttpListener();
		// The port falls between 18000 and 18999 and depends on the process id; process 12345, for
		// example, gets port 18345.
		int port = 18000 + Environment.ProcessId % 1000;
		server.Prefixes.Add("http://localhost:" + port + "/");
		server.Start();
		// The serving thread answers each request until the listener stops. An
		// HttpListenerException from GetContext ends the thread, and because it is a background
		// thread it does not keep the process alive.
		new Thread(() =>
		{
			while (server.IsListening)
			{
				HttpListenerContext context;
				try { context = server.GetContext(); } catch (HttpListenerException) { return; }
				byte[] body = context.Request.Url.AbsolutePath.EndsWith(".png")
					? new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 200, 0, 0, 0, 100 }
					: Encoding.UTF8.GetBytes("ok|promo|1|http://ads.example/promo.png|http://ads.example/page");
				context.Response.OutputStream.Write(body);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		// Sends every WWW request to the local server, whatever host its URL names.
		WWW.redirectHost = "localhost:" + port;
		try
		{
			string output = Play.Run("wait 3.5", "tap 240 100", "tap 240 290");

			Assert.Contains("texture 140,85,200,100 \"http://ads.example/promo.png\"", output);
			Assert.Contains("open url: http://ads.example/page", output);
			// The ad's link must be opened once and nothing else opened.
			Assert.Single(output.Split('\n'), line => line.StartsWith("open url"));
			Assert.StartsWith("scene StartMenu", Play.Last(output));
		}
		finally
		{
			// Cleared in the finally block so that later tests' requests go to their own hosts
			// even if an assert fails.
			WWW.redirectHost = null;
		}
	}

	[Fact]
	public void HelpTurnsItsTwoPagesAndTheMenuButtonGoesBack()
	{
		// The taps open help, turn to the second page, go back to the first page, and return to
		// the menu.
		string[] screens = Screens(Play.Run("wait 4", "tap 230 300", "tap 430 60", "tap 60 60", "tap 60 290"));

		Assert.Contains("\"backdrop\"", screens[2]);
		Assert.Contains("\"backdrop2\"", screens[3]);
		Assert.Contains("\"backdrop\"", screens[4]);
		Assert.StartsWith("StartMenu", screens[5]);
	}

	[Fact]
	public void AQuickMatchIsSetUpFromTeamsToBriefingInTheLiteBuild()
	{
		// The same spot at 61 23 is tapped twice; only the tap at 183 54 fills the second slot.
		// The stadium screen, the briefing and three difficulty taps follow.
		string[] screens = Screens(Play.Run("wait 4", "tap 100 262", "tap 61 23", "wait 0.6", "tap 61 23", "wait 0.6", "tap 183 54", "wait 1.2",
			"tap 400 290", "wait 0.3", "tap 60 230", "tap 300 230", "tap 400 230", "tap 60 290"));

		Assert.StartsWith("teamselect", screens[2]);
		Assert.Contains("340,257,100,27 \"ARGENTINA\"", screens[3]);
		// After the second tap on the first team, the second slot is still empty.
		Assert.DoesNotContain("340,286,100,27", screens[5]);
		Assert.Contains("340,286,100,27 \"FRANCE\"", screens[7]);
		Assert.Contains("but_smallfield_disabled", screens[8]);
		Assert.Contains("but_bigfield_disabled", screens[8]);
		Assert.Contains("\"ARGENTINA\" arialbd20yellow", screens[10]);
		Assert.Contains("\"FRANCE\" arialbd20yellow", screens[10]);
		Assert.Contains("texture 0,212,120,40 \"buttonCerceve\"", screens[11]);
		Assert.Contains("texture 0,212,120,40 \"buttonCerceve\"", screens[12]);
		// In the lite build the frame stays on the first difficulty and hardDegree stays 1 after
		// taps on the other two.
		Assert.Contains("but_insane_disabled", screens[13]);
		Assert.Equal(1, Play.Globals().hardDegree);
		Assert.StartsWith("StartMenu", screens[14]);
	}

	[Fact]
	public void TheMenuButtonReturnsToTheStartMenuFromTeamAndStadiumSelection()
	{
		string[] screens = Screens(Play.Run("wait 4", "tap 100 262", "tap 60 290", "tap 100 262", "tap 61 23", "wait 0.6", "tap 183 54",
			"wait 1.2", "tap 60 290"));

		Assert.StartsWith("StartMenu", screens[3]);
		Assert.StartsWith("selectstadium", screens[8]);
		Assert.StartsWith("StartMenu", screens[9]);
	}

	internal static string[] Screens(string output)
	{
		// Splitting on "scene " with empty pieces removed makes each entry start with its scene
		// name.
		return output.Replace("\r", "").Split("scene ", StringSplitOptions.RemoveEmptyEntries);
	}
}
