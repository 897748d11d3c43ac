// Stand-in for Unity's input (Input, iPhoneInput, Touch, iPhoneTouch), written for this project.
// The host sets the touches, tilt and held buttons of each frame; touches are in screen pixels
// with y up on the 480x320 screen.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public struct iPhoneTouch
	{
		public iPhoneTouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly HashSet<string> pressedThisFrame = new HashSet<string>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return pressedThisFrame.Contains(buttonName); }
		public static bool GetKeyDown(string name) { return pressedThisFrame.Contains(name); }
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class iPhoneInput
	{
		internal static Vector3 tilt;

		public static Vector3 acceleration { get { return tilt; } }
		public static int touchCount { get { return Input.touches.Count; } }

		public static iPhoneTouch GetTouch(int index)
		{
			Touch t = Input.touches[index];
			return new iPhoneTouch { phase = (iPhoneTouchPhase)(int)t.phase, position = t.position };
		}
	}
}
