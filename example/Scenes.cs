using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: the build list, each scene's objects as the Unity scene would hold them, and
/// the pointer a player uses on them.
/// </summary>
public static partial class Scenes {

	/// <summary>The camera that the scene's scripts cast the pointer from.</summary>
	public static Camera pointer;
	/// <summary>The uGUI buttons' handlers, called with true as the pointer goes down and false as it comes up.</summary>
	public static readonly Dictionary<string, Action<bool>> buttons = new Dictionary<string, Action<bool>>();
	/// <summary>The objects that the loaded scene holds.</summary>
	public static readonly List<GameObject> objects = new List<GameObject>();
	public static readonly string[] names = { "main", "LevelSlection", "GamePlay", "Level2", "Level3", "Level4", "Level5" };

	public static void Register () {
		Engine.AddScene(names[0], MainMenu);
		Engine.AddScene(names[1], LevelSelection);
		for (int i = 2; i < names.Length; i++)
			Engine.AddScene(names[i], Level);
	}

	/// <summary>Presses the pointer on the active object, holds it for the seconds given, and lets go.</summary>
	public static void Hold (string name, float seconds) {
		var target = GameObject.Find(name);
		if (target == null)
			throw new ArgumentException("no active object " + name);
		if (buttons.ContainsKey(name)) {
			buttons[name](true);
			Engine.Run(Math.Max(seconds, Engine.frameTime));
			buttons[name](false);
		} else {
			Input.mousePosition = pointer.WorldToScreenPoint(target.transform.position);
			Input.mouseHeld = true;
			Engine.Run(Math.Max(seconds, Engine.frameTime));
			Input.mouseHeld = false;
		}
		Engine.Frame();
	}

	public static void Click (string name) {
		Hold(name, 0f);
	}

	static void New () {
		buttons.Clear();
		objects.Clear();
	}

	static GameObject Obj (string name, GameObject parent, float x, float y, float z, bool shown = true) {
		var o = new GameObject(name);
		objects.Add(o);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(shown);
		return o;
	}

	/// <summary>A sprite with a box that the pointer's ray hits.</summary>
	static GameObject Sprite (string name, GameObject parent, float x, float y, bool shown = true) {
		var o = Obj(name, parent, x, y, 0, shown);
		o.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static GameObject UiButton (string name, GameObject parent, Action<bool> handler) {
		buttons[name] = handler;
		return Obj(name, parent, 0, 0, 0);
	}

	static GameObject Click (string name, GameObject parent, Action handler) {
		return UiButton(name, parent, down => { if (!down) handler(); });
	}

	static Camera Cam (string name, float x, float y, float z) {
		var o = Obj(name, null, x, y, z);
		return o.AddComponent<Camera>();
	}

	static void MainMenu () {
		New();
		pointer = Cam("Main Camera", 0, 0, -10);
		pointer.tag = "MainCamera";
		var menu = Obj("mainmenu", null, 0, 0, 0).AddComponent<mainmenu>();
		menu.play = Sprite("play", null, 0, 3);
		menu.moreapps = Sprite("moreapps", null, 0, 1.5f);
		menu.fb = Sprite("feedback", null, 0, 0);
		menu.exit = Sprite("exit", null, 0, -1.5f);
		menu.dialogexit = Obj("dialogexit", null, 0, -3.5f, 0, false);
		menu.yes = Sprite("yes", menu.dialogexit, -2, 0);
		menu.no = Sprite("no", menu.dialogexit, 2, 0);
	}

	static void LevelSelection () {
		New();
		pointer = Cam("Main Camera", 0, 0, -10);
		pointer.tag = "MainCamera";
		var selection = Obj("LevelSelectionController", null, 0, 0, 0).AddComponent<LevelSelectionController>();
		selection.levels = Obj("levels", null, 0, 0, 0);
		for (int n = 1; n <= 5; n++) {
			int level = n;
			Obj("lock", Click("level" + n, selection.levels, () => selection.OnLevelClick(level)), 0, 0, 0);
		}
	}
}
