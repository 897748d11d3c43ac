using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the player does, with a fresh saved-prefs file and a fixed seed.</summary>
static class Play
{
	internal static void NewPrefs()
	{
		Console.SetError(TextWriter.Null);
		UnityEngine.Random.InitState(7);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "carfootball-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		PlayerPrefs.path = PlayerPrefs.path;
	}

	/// <summary>
	/// Types the lines into the player and answers everything it printed. An Action among them is
	/// the test's own step, run when the player reads the line after it.
	/// </summary>
	internal static string Run(params object[] lines)
	{
		StringWriter output = new StringWriter();
		Program.Run(new Typing(lines), output);
		return output.ToString();
	}

	class Typing : TextReader
	{
		readonly object[] lines;
		int next;

		internal Typing(object[] lines) { this.lines = lines; }

		public override string ReadLine()
		{
			for (; next < lines.Length; next++)
				if (lines[next] is Action) ((Action)lines[next])();
				else return (string)lines[next++];
			return null;
		}
	}

	/// <summary>The test's own step that buys the full version: no start or stand-in ever does.</summary>
	internal static readonly Action FullVersion = () => Globals().isFullVersion = true;

	/// <summary>The screen printed after the last command.</summary>
	internal static string Last(string output)
	{
		return output.Substring(output.LastIndexOf("scene ", StringComparison.Ordinal));
	}

	internal static GameGlobals Globals()
	{
		return (GameGlobals)UnityEngine.Object.FindObjectOfType(typeof(GameGlobals));
	}
}
