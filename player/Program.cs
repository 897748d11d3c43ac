// The start: does the host's part for the game's scripts. It builds the first scene, runs the
// engine's frames and turns typed lines into taps, holds, tilts, keys and waits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Run(Console.In, Console.Out);
	}

	/// <summary>Starts the game, then runs one command a line and prints the screen after each.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		Engine.Reset();
		Engine.Out = output;
		PlayerPrefs.path = PlayerPrefs.path; // a start reads the saved prefs file anew
		GUI.defaultSkin = GUI.skin = Scenes.Skin("defaultSkin");
		Scenes.Register();
		Engine.Build("first", Scenes.First);
		Engine.Frame();
		Print(output);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "quit") break;
			try
			{
				Command(words);
				// A scene switch happens at the end of a frame: one more frame shows the new scene.
				if (Engine.switched) Engine.Frame();
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				output.WriteLine("usage: tap X Y | hold X Y S | tilt A | key NAME S | wait S | look | quit");
				continue;
			}
			Print(output);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static int Frames(float seconds)
	{
		return Math.Max(1, (int)Math.Round(seconds / Engine.Step));
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				Touch(words, 1);
				break;
			case "hold":
				Touch(words, Frames(Number(words[3])));
				break;
			case "tilt":
				iPhoneInput.tilt.y = Number(words[1]);
				break;
			case "key":
				Input.held.Add(words[1]);
				Input.pressedThisFrame.Add(words[1]);
				int frames = Frames(Number(words[2]));
				for (int i = 0; i < frames; i++)
				{
					Engine.Frame();
					Input.pressedThisFrame.Clear();
				}
				Input.held.Remove(words[1]);
				break;
			case "wait":
				for (int i = Frames(Number(words[1])); i > 0; i--) Engine.Frame();
				break;
			case "look":
				break;
			default:
				throw new FormatException();
		}
	}

	/// <summary>
	/// A finger down at layout (X, Y), y down, for some frames, then up in the frame after, where
	/// OnGUI sees the click; one more frame shows what the tap did.
	/// </summary>
	static void Touch(string[] words, int frames)
	{
		Vector2 screen = new Vector2(Number(words[1]), 320 - Number(words[2]));
		for (int i = 0; i <= frames; i++)
		{
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Stationary;
			if (i == frames) GUI.click = new Vector2(Number(words[1]), Number(words[2]));
			Input.touches.Add(new Touch { phase = phase, position = screen });
			Engine.Frame();
			Input.touches.Clear();
		}
		Engine.Frame();
	}

	static void Print(TextWriter output)
	{
		output.WriteLine("scene " + Engine.sceneName + " time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (GUI.Drawn d in GUI.drawn)
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1},{2},{3},{4} \"{5}\" {6}{7}", d.kind, d.rect.x, d.rect.y, d.rect.width, d.rect.height, d.text, d.style,
				d.angle == 0 ? "" : " turned " + d.angle.ToString("0", CultureInfo.InvariantCulture)).TrimEnd());
	}
}
