// A plain stand-in for the Unity engine (UnityEngine): the engine's own side, which runs the scenes' frames.
// The example and the tests call it; the game's scripts don't.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;
		const float fixedTime = 0.02f;
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static int? pendingLoad;
		internal static float realTime;
		static float time, fixedDue;
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
			public int frame;
		}

		/// <summary>Adds a scene to the build list; its index is its place in the list.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// One frame of 1/60 s: Start where due, FixedUpdate and the motion step each 0.02 s of scaled time,
		/// Update, coroutines, LateUpdate, delayed destroys, gizmos, then a pending scene load.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Input.key = Input.nextKey;
			Input.nextKey = KeyCode.None;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			realTime += frameTime;
			StartAll();
			for (fixedDue += Time.deltaTime; fixedDue >= fixedTime; fixedDue -= fixedTime)
			{
				Each("FixedUpdate");
				Physics.Step(fixedTime);
			}
			StartAll();
			Each("Update");
			var due = routines;
			routines = new List<Routine>();
			foreach (var r in due)
				if (r.frame < frame && time >= r.at)
					Resume(r);
				else
					routines.Add(r);
			Each("LateUpdate");
			foreach (var t in timers.Where(t => t.Key <= time).ToList())
			{
				timers.Remove(t);
				t.Value();
			}
			Gizmos.lines.Clear();
			Gizmos.cubes.Clear();
			foreach (var b in Behaviours())
			{
				Gizmos.matrix = Matrix4x4.identity;
				Call(b, "OnDrawGizmos");
			}
			Input.wasHeld = Input.mouseHeld;
			Input.key = KeyCode.None;
			if (pendingLoad != null)
				Load(pendingLoad.Value);
		}

		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds - frameTime / 2f; t += frameTime)
				Frame();
		}

		/// <summary>Drops every object, the prefs, a pending load and the input, and sets time back.</summary>
		public static void Clear()
		{
			Unload();
			PlayerPrefs.ints.Clear();
			pendingLoad = null;
			Input.mousePosition = Vector3.zero;
			Input.mouseHeld = Input.wasHeld = false;
			Input.nextKey = Input.key = KeyCode.None;
			Input.touches.Clear();
			Input.acceleration = Vector3.zero;
			Time.timeScale = 1f;
			Time.timeSinceLevelLoad = time = realTime = fixedDue = 0f;
			Application.loadedLevel = 0;
		}

		static void Unload()
		{
			foreach (var o in objects.ToArray())
				o.Kill();
			objects.Clear();
			started.Clear();
			routines.Clear();
			timers.Clear();
		}

		static void Load(int index)
		{
			pendingLoad = null;
			if (index < 0 || index >= scenes.Count)
			{
				Debug.Log("Error: scene " + index + " is not in the build list; nothing loads");
				return;
			}
			Unload();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
			scenes[index].Value();
		}

		/// <summary>The behaviours that get the engine's calls: enabled, on active objects, in the order they were made.</summary>
		static List<MonoBehaviour> Behaviours()
		{
			return Active<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		internal static List<T> Active<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static void StartAll()
		{
			foreach (var b in Behaviours())
				if (started.Add(b))
					Call(b, "Start");
		}

		static void Each(string method)
		{
			foreach (var b in Behaviours())
				if (b.enabled && b.gameObject.activeInHierarchy)
					Call(b, method);
		}

		internal static void Call(Component c, string method, object arg = null)
		{
			var type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue(type.FullName + "." + method, out m))
				methods[type.FullName + "." + method] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !(c is MonoBehaviour) || c.destroyed)
				return;
			var args = m.GetParameters().Length == 0 ? null : new[] { arg };
			m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Send(GameObject o, string method, object arg)
		{
			foreach (var c in o.components.ToArray())
				Call(c, method, arg);
		}

		/// <summary>Runs a coroutine to its next yield; it waits there on the scaled clock while its object stays active.</summary>
		internal static void Resume(Routine r)
		{
			if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext())
				return;
			var wait = r.steps.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0f : wait.seconds);
			r.frame = frame;
			routines.Add(r);
		}

		internal static void After(float seconds, Action action)
		{
			timers.Add(new KeyValuePair<float, Action>(time + seconds, action));
		}
	}
}
