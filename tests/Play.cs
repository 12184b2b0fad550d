using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads scenes from the example's build list and plays them as a player does.</summary>
static class Play {

	static Play () {
		Scenes.Register();
	}

	/// <summary>A new install: no prefs but the one given, the editor's mouse input, the scene loaded and started.</summary>
	public static void Load (int scene, string pref = null, int value = 0) {
		Engine.Clear();
		if (pref != null)
			PlayerPrefs.SetInt(pref, value);
		Application.platform = RuntimePlatform.WindowsEditor;
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static GameObject Truck { get { return GameObject.FindWithTag("excavator2"); } }
	public static GameObject Excavator { get { return GameObject.FindWithTag("excavator"); } }
	public static GameObject Followed { get { return Camera.main.GetComponent<CameraFollow>().target; } }
	public static bool Shown (string name) { return GameObject.Find(name) != null; }

	/// <summary>Holds the pointer down over the object until Release.</summary>
	public static void Press (string name) {
		Input.mousePosition = Scenes.pointer.WorldToScreenPoint(GameObject.Find(name).transform.position);
		Input.mouseHeld = true;
	}

	public static void Release () {
		Input.mouseHeld = false;
		Engine.Frame();
	}

	public static WheelCollider Wheel (GameObject vehicle, int n) {
		return vehicle.GetComponent<CarController>().wheels[n].GetComponent<WheelCollider>();
	}

	/// <summary>What Debug.Log writes while the action runs.</summary>
	public static string Log (Action action) {
		var output = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(output);
		}
		return log.ToString();
	}

	/// <summary>Past the intro, the truck parks on Parking2 and control passes to the excavator.</summary>
	public static void ToExcavator () {
		Engine.Run(5);
		Scenes.Hold("GasPad", 4);
		Engine.Run(3);
	}

	/// <summary>The excavator parks on its spot and digs three times.</summary>
	public static void ParkAndDig (float seconds) {
		Scenes.Hold("GasPad", seconds);
		for (int i = 0; i < 3; i++) {
			Scenes.Click("lever");
			Engine.Run(6);
		}
	}

	/// <summary>The first round and the truck's second spot; control is with the excavator again.</summary>
	public static void ToSecondRound () {
		ToExcavator();
		ParkAndDig(3);
		Engine.Run(2);
		Scenes.Hold("GasPad", 4);
		Engine.Run(3);
	}
}
