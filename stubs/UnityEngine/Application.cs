// A plain stand-in for the Unity engine (UnityEngine): application, time, prefs, resources, log and gizmos.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string companyName = "DefaultCompany";
		public static string productName = "Excavator";
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLoad = index;
		}

		/// <summary>A name that the build list lacks logs an error, and nothing loads.</summary>
		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0)
				Debug.Log("Error: scene '" + name + "' is not in the build list; nothing loads");
			else
				LoadLevel(index);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>An asset named after the file Resources/path.* beside the program, else null.</summary>
		public static T Load<T>(string path) where T : Object
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			var asset = (T)Activator.CreateInstance(typeof(T));
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Keeps what the last frame drew: each line and cube as its two world points or its centre and size.</summary>
	public static class Gizmos
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static readonly List<Vector3[]> lines = new List<Vector3[]>();
		public static readonly List<Vector3[]> cubes = new List<Vector3[]>();

		public static void DrawCube(Vector3 center, Vector3 size)
		{
			cubes.Add(new[] { matrix.MultiplyPoint3x4(center), matrix.MultiplyVector(size) });
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			lines.Add(new[] { matrix.MultiplyPoint3x4(from), matrix.MultiplyPoint3x4(to) });
		}
	}
}
