using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the player does, with a fresh saved-prefs file and a fixed seed.</summary>
static class Play
{
	internal static string NewPrefs()
	{
		Console.SetError(TextWriter.Null);
		UnityEngine.Random.InitState(7);
		return PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	}

	/// <summary>Types the lines into the player and answers everything it printed.</summary>
	internal static string Run(params string[] lines)
	{
		StringWriter output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", lines)), output);
		return output.ToString();
	}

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
