// The three match scenes (hummerfootball_small, _medium, _big), built in code.
using UnityEngine;

public static class MatchScene
{
	internal static void Build(int fieldType)
	{
	}
}
