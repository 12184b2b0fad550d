using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in: loads scene 0 and plays the commands typed on standard
/// input (click NAME, hold NAME SECONDS, key escape, wait SECONDS), reporting after each.
/// </summary>
public static class Program {

	public static void Main () {
		Scenes.Register();
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.LoadLevel(0);
		Engine.Frame();
		Report(null);
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			var before = Shown();
			int scene = Application.loadedLevel;
			try {
				Run(words);
			} catch (ArgumentException e) {
				Console.WriteLine("? " + e.Message);
			}
			// A scene that has just loaded (a restart too) shows its first frame, and nothing to compare.
			bool loaded = scene != Application.loadedLevel || !before.Keys.All(o => o);
			if (loaded)
				Engine.Frame();
			Report(loaded ? null : before);
		}
	}

	static void Run (string[] words) {
		// An object's name may hold spaces, so a hold's seconds come last.
		float seconds;
		switch (words[0]) {
		case "click":
			Scenes.Click(string.Join(" ", words.Skip(1)));
			break;
		case "hold":
			float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			Scenes.Hold(string.Join(" ", words.Skip(1).Take(words.Length - 2)), seconds);
			break;
		case "key":
			Input.nextKey = KeyCode.Escape;
			Engine.Frame();
			break;
		case "wait":
			float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			Engine.Run(seconds);
			break;
		default:
			throw new ArgumentException("commands: click NAME, hold NAME SECONDS, key escape, wait SECONDS");
		}
	}

	static Dictionary<GameObject, bool> Shown () {
		return Scenes.objects.ToDictionary(o => o, o => o.activeSelf);
	}

	static void Report (Dictionary<GameObject, bool> before) {
		Console.WriteLine("  scene " + Application.loadedLevel + " " + Scenes.names[Application.loadedLevel]);
		if (before != null) {
			var now = Shown();
			Console.WriteLine("  shown: " + string.Join(", ", now.Where(p => p.Value && !(before.ContainsKey(p.Key) && before[p.Key])).Select(p => p.Key.name)));
			Console.WriteLine("  hidden: " + string.Join(", ", before.Where(p => p.Value && !(now.ContainsKey(p.Key) && now[p.Key])).Select(p => p.Key.name)));
		}
		var truck = GameObject.FindWithTag("excavator2");
		var excavator = GameObject.FindWithTag("excavator");
		if (truck == null || excavator == null)
			return;
		Console.WriteLine("  time " + GameObject.Find("time").GetComponent<TextMesh>().text
			+ string.Format(CultureInfo.InvariantCulture, "; truck x {0:F1} z {1:F1}; excavator x {2:F1} z {3:F1}; camera follows {4}",
				truck.transform.position.x, truck.transform.position.z, excavator.transform.position.x, excavator.transform.position.z,
				Camera.main.GetComponent<CameraFollow>().target.name));
	}
}
