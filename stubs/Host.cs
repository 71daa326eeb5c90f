// Stand-in for the Unity engine: the player loop, messages by name, scene loads and the screen,
// which prints one line for each thing a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
	}

	public static class Host
	{
		public const int step = 100;
		public static int time;
		public static bool quit;
		public static Action<string> build;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<string> log = new List<string> ();
		internal static readonly List<GameObject> kept = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(MonoBehaviour owner, string name, int due)> invokes = new List<(MonoBehaviour, string, int)> ();
		internal static readonly List<(Object target, int due)> later = new List<(Object, int)> ();
		static string pending;
		static bool loading;

		public static void show (string line)
		{
			if (loading)
				return;
			Console.WriteLine (line);
			log.Add (line);
		}

		public static void reset ()
		{
			objects.Clear ();
			kept.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			later.Clear ();
			log.Clear ();
			time = 0;
			quit = false;
			pending = null;
		}

		public static void load_scene (string scene) => pending = scene;

		internal static int after (float seconds) => time + (int)(seconds * 1000);

		public static void start (string scene) => load (scene, false);

		public static void frame ()
		{
			foreach (Behaviour b in running ())
				if (b.started)
					call (b, "Update", null);
			// Any yielded value but an unfinished WWW resumes the routine on the next frame, so a
			// timed wait is not waited out as Unity would.
			foreach (Coroutine co in coroutines.ToArray ())
				if (coroutines.Contains (co) && !(co.routine.Current is WWW www && !www.isDone))
					advance (co);
			foreach (var invoke in invokes.ToArray ())
				if (invoke.due <= time) {
					invokes.Remove (invoke);
					if (objects.Contains (invoke.owner.gameObject))
						call (invoke.owner, invoke.name, null);
				}
			foreach (var item in later.ToArray ())
				if (item.due <= time) {
					later.Remove (item);
					Object.Destroy (item.target);
				}
			time += step;
			if (pending != null)
				load (pending, true);
			foreach (Behaviour b in running ())
				if (!b.started) {
					b.started = true;
					call (b, "Start", null);
				}
		}

		static Behaviour[] running () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<Behaviour> ().Where (b => b.enabled).ToArray ();

		static void load (string scene, bool level_loaded)
		{
			pending = null;
			loading = true;
			foreach (GameObject go in objects.ToArray ())
				if (!kept.Contains (root (go)))
					remove (go);
			build (scene);
			loading = false;
			foreach (GameObject go in objects.ToArray ())
				wake (go, false);
			show ("scene " + scene + " loaded");
			if (level_loaded)
				foreach (Component c in objects.SelectMany (o => o.components).ToArray ())
					call (c, "OnLevelWasLoaded", scene);
		}

		static GameObject root (GameObject go) => go.transform.parent == null ? go : root (go.transform.parent.gameObject);

		internal static void remove (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray ())
				remove (child.gameObject);
			if (!objects.Remove (go))
				return;
			show ("destroyed " + go.name);
			// OnDestroy reaches every component here, while Unity calls it only on objects that
			// were once active.
			foreach (Component c in go.components.ToArray ())
				call (c, "OnDestroy", null);
		}

		internal static void wake (GameObject go, bool again)
		{
			if (loading || !go.activeInHierarchy)
				return;
			foreach (Behaviour b in go.components.OfType<Behaviour> ().ToArray ()) {
				if (b.awoken && !again)
					continue;
				if (!b.awoken) {
					b.awoken = true;
					call (b, "Awake", null);
				}
				if (b.enabled)
					call (b, "OnEnable", null);
			}
			if (again)
				foreach (Transform child in go.transform.children.ToArray ())
					wake (child.gameObject, true);
		}

		internal static void start_coroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add (co);
			advance (co);
		}

		static void advance (Coroutine co)
		{
			bool more = false;
			try {
				more = objects.Contains (co.owner.gameObject) && co.owner.gameObject.activeInHierarchy && co.routine.MoveNext ();
			} catch (Exception e) {
				error (e);
			}
			if (!more)
				coroutines.Remove (co);
		}

		internal static void send (GameObject target, string name, object value, SendMessageOptions options)
		{
			Component[] receivers = target.components.Where (c => method (c, name) != null).ToArray ();
			foreach (Component c in receivers)
				call (c, name, value);
			if (receivers.Length == 0 && options == SendMessageOptions.RequireReceiver)
				show ("error: SendMessage " + name + " has no receiver!");
		}

		static MethodInfo method (Component target, string name) =>
			target.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);

		internal static object call (Component target, string name, object value)
		{
			MethodInfo m = method (target, name);
			if (m == null)
				return null;
			ParameterInfo[] parameters = m.GetParameters ();
			object[] args = parameters.Length == 0 ? null : new[] { argument (value, parameters [0].ParameterType) };
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				error (e.InnerException);
				return null;
			}
		}

		static object argument (object value, Type type)
		{
			if (value is string text && type != typeof (string))
				return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
			return value ?? (type.IsValueType ? Activator.CreateInstance (type) : null);
		}

		static void error (Exception e) => show ("error: " + e.GetType ().Name + ": " + e.Message);
	}
}
