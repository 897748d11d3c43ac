// The engine's own loop, standing in for the Unity player that would host these scripts: the
// registry of live objects, one frame = one fixed step of 0.02 s of game time (Awake on creation,
// Start, FixedUpdate, the plain physics step with trigger enter, Update, coroutines, LateUpdate,
// OnGUI), messages found by name on the most derived class, and the end-of-frame scene switch
// through the table of scenes that the host program hands in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal const float Step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> errors = new List<string>();
		internal static TextWriter Out = Console.Out;
		internal static string sceneName = "", pendingLevel;
		internal static int frameCount;
		/// <summary>Whether the last frame ended in a scene switch, so what it drew is the old scene's.</summary>
		internal static bool switched;
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static bool building;

		/// <summary>Drops every object and all time, input and GUI state, as a fresh start does.</summary>
		internal static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			objects.Clear(); coroutines.Clear(); toAwake.Clear(); overlapping.Clear(); errors.Clear();
			sceneName = ""; pendingLevel = null; frameCount = 0;
			Time.gameTime = Time.realTime = 0; Time.timeScale = 1;
			Input.touches.Clear(); Input.held.Clear(); Input.pressedThisFrame.Clear(); iPhoneInput.tilt = new Vector3();
			GUI.drawn.Clear(); GUI.click = null; GUI.skin = GUI.defaultSkin;
		}

		/// <summary>Builds a scene's objects; their Awake runs once all of them are in place.</summary>
		internal static void Build(string name, Action builder)
		{
			sceneName = name;
			building = true;
			try { builder(); } finally { building = false; }
			MonoBehaviour[] awake = toAwake.ToArray();
			toAwake.Clear();
			foreach (MonoBehaviour b in awake) if (b) Send(b, "Awake");
		}

		internal static void Awaken(MonoBehaviour b)
		{
			if (building) toAwake.Add(b); else Send(b, "Awake");
		}

		internal static IEnumerable<Component> LiveComponents()
		{
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) yield return c;
		}

		static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour b in LiveComponents().OfType<MonoBehaviour>().ToArray())
				if (Runs(b) && b.started) Send(b, message);
		}

		internal static void Frame()
		{
			frameCount++;
			switched = false;
			Time.realTime += Step;
			Time.gameTime += Step * Time.timeScale;
			foreach (MonoBehaviour b in LiveComponents().OfType<MonoBehaviour>().ToArray())
				if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				PhysicsStep();
			}
			Each("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner && co.frame < frameCount && Time.gameTime >= co.resumeAt - 0.0001f) Resume(co);
			Each("LateUpdate");
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in LiveComponents().OfType<MonoBehaviour>().ToArray())
				if (Runs(b) && b.started) { GUI.skin = GUI.defaultSkin; GUI.matrix = Matrix4x4.identity; Send(b, "OnGUI"); }
			GUI.click = null;
			coroutines.RemoveAll(co => !co.owner);
			if (pendingLevel != null) LoadLevel();
		}

		static void LoadLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			switched = true;
			foreach (GameObject go in objects.ToArray())
			{
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (go && !root.gameObject.kept) Object.Destroy(go);
			}
			coroutines.RemoveAll(co => !co.owner);
			overlapping.Clear();
			Action builder;
			if (!scenes.TryGetValue(name, out builder)) throw new ArgumentException("no scene named " + name);
			Build(name, builder);
		}

		internal static void Resume(Coroutine co)
		{
			co.frame = frameCount;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(co.owner, "coroutine", e); more = false; }
			if (!more) { coroutines.Remove(co); return; }
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = Time.gameTime + (wait == null ? 0 : wait.seconds);
		}

		static MethodInfo Message(Type type, string name)
		{
			MethodInfo found;
			if (messages.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			return messages[(type, name)] = found;
		}

		/// <summary>Calls the message on the behaviour if its class has it, as Unity does.</summary>
		internal static void Send(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Message(b.GetType(), name);
			if (m == null) return;
			try
			{
				IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : args) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(b, name, e.InnerException); }
		}

		static void Report(MonoBehaviour b, string where, Exception e)
		{
			string line = b.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message;
			if (!errors.Contains(line)) Console.Error.WriteLine(line + "\n" + e.StackTrace);
			errors.Add(line);
		}

		/// <summary>The plain physics step: forces, gravity, drag and a flat ground; trigger enter by bounds.</summary>
		static void PhysicsStep()
		{
			List<Collider> colliders = LiveComponents().OfType<Collider>().ToList();
			foreach (Rigidbody body in LiveComponents().OfType<Rigidbody>().ToArray())
			{
				Vector3 force = body.force;
				body.force = new Vector3();
				if (body.isKinematic) continue;
				Vector3 v = body.velocity + force / body.mass * Step;
				if (body.useGravity) v.y -= 9.81f * Step;
				v = v * Mathf.Max(0, 1 - body.drag * Step);
				Vector3 p = body.position + v * Step;
				Collider own = colliders.FirstOrDefault(c => c.gameObject == body.gameObject && !c.isTrigger);
				float rest = own ? own.RestHeight : 0;
				if (p.y < rest) { p.y = rest; if (v.y < 0) v.y = 0; }
				body.velocity = v;
				body.position = p;
			}
			overlapping.RemoveWhere(pair => !pair.Item1 || !pair.Item2);
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
			{
				Vector3 aMin, aMax, bMin, bMax;
				trigger.Bounds(out aMin, out aMax);
				foreach (Collider other in colliders.Where(c => !c.isTrigger && c.gameObject != trigger.gameObject && c.attachedRigidbody))
				{
					other.Bounds(out bMin, out bMax);
					bool overlaps = aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
					if (!overlaps) { overlapping.Remove((trigger, other)); continue; }
					if (!overlapping.Add((trigger, other))) continue;
					foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, "OnTriggerEnter", other);
					foreach (MonoBehaviour b in other.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(b, "OnTriggerEnter", trigger);
				}
			}
		}
	}
}
