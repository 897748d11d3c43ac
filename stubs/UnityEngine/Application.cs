// Stand-in for Unity's Application, Screen, iPhoneSettings, Time and WaitForSeconds, written for
// this project. There is no store, browser or display: URLs are written to the host's output.
namespace UnityEngine
{
	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Engine.Out.WriteLine("open url: " + url); }
	}

	public static class Screen
	{
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public static class Time
	{
		internal static float gameTime, realTime;

		public static float timeScale = 1;
		public static float time { get { return gameTime; } }
		public static float deltaTime { get { return Engine.Step * timeScale; } }
		public static float fixedDeltaTime { get { return Engine.Step; } }
		public static float realtimeSinceStartup { get { return realTime; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// The scripts import this namespace but use none of its members; an internal type makes it exist.
namespace UnityEngine.SceneManagement
{
	internal static class SceneManagementNamespace { }
}
