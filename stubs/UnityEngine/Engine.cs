// Stand-in for Unity's player loop, with Time, Input, Screen, Application and Debug.
// Engine is not Unity API: it is what a host (the example, the tests) calls to run frames and reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public double due; public int frame; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> invokes = new List<Timer> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		internal static double now;
		static int frameCount;

		public const float FrameTime = 0.02f;

		// Empties the scene and sets time back to 0.
		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			now = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Input.mousePosition = Vector3.zero;
		}

		// One frame: Start for new scripts, FixedUpdate, Update, due Invokes and coroutines, LateUpdate.
		public static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			frameCount++;
			foreach (MonoBehaviour script in Live ())
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy) {
					script.started = true;
					Call (script, "Start");
				}
			Send ("FixedUpdate");
			Send ("Update");
			Input.pressed = false;
			foreach (Timer timer in invokes.ToArray ())
				if (invokes.Contains (timer) && timer.due <= now + 1e-6) {
					if (timer.rate > 0)
						timer.due += timer.rate;
					else
						invokes.Remove (timer);
					Call (timer.owner, timer.method);
				}
			foreach (Routine routine in routines.ToArray ())
				if (routines.Contains (routine) && routine.frame < frameCount && routine.due <= now + 1e-6)
					Resume (routine);
			Send ("LateUpdate");
		}

		static List<MonoBehaviour> Live ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
						if (component is MonoBehaviour script && script.enabled)
							scripts.Add (script);
			return scripts;
		}

		static void Send (string message)
		{
			foreach (MonoBehaviour script in Live ())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Call (script, message);
		}

		internal static void Resume (Routine routine)
		{
			routines.Remove (routine);
			if (!routine.owner.gameObject.activeInHierarchy || !routine.routine.MoveNext ())
				return;
			WaitForSeconds wait = routine.routine.Current as WaitForSeconds;
			routine.due = now + (wait == null ? 0 : wait.seconds);
			routine.frame = frameCount;
			routines.Add (routine);
		}

		// Turning an object on sends OnEnable to its enabled scripts; turning it off ends their coroutines.
		internal static void Activated (GameObject go, bool active)
		{
			foreach (Component component in go.components.ToArray ())
				if (component is MonoBehaviour script) {
					if (!active)
						routines.RemoveAll (r => r.owner == script);
					else if (script.enabled)
						Call (script, "OnEnable");
				}
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Activated (child.gameObject, active);
		}

		// Calls a script's message by name, as Unity does; a script without it is passed over.
		internal static void Call (Component target, string name, object value = null)
		{
			(Type, string) key = (target.GetType (), name);
			if (!messages.TryGetValue (key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool pressed;

		public static bool GetMouseButtonDown (int button) { return button == 0 && pressed; }

		// For the host: the left button goes down at mousePosition in the next frame.
		public static void Press () { pressed = true; }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
	}
}
