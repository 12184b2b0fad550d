/*
 * Builds the level scene, which Scenes.Register uses for every scene from index 2 on, out of bare
 * objects made by Obj, Sprite, Cam and UiButton. Level first clears the button and object lists
 * and makes the cameras and HUD. It then makes the two vehicles, which find the HUD pads by path
 * and so must come after them. Next come the parking spots and the detection scripts that get each
 * spot, its reference point and its arrow, and last the dialogs, timer, level list and helpers.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene (scenes 2 to 6): the truck and the excavator on the ground, every parking spot of
/// the flow ahead of its vehicle, the HUD pads on a camera of their own, the dialogs and helpers.
/// </summary>
public static partial class Scenes {

	/// <summary>
	/// Static, so every load of the scene reuses the same four sprites; GearPad starts on
	/// gearForward and the lever on joyForward, matching what each vehicle is given.
	/// </summary>
	static readonly Sprite gearForward = new Sprite { name = "gearForward" }, gearReverse = new Sprite { name = "gearReverse" };
	static readonly Sprite joyForward = new Sprite { name = "joyForward" }, joyReverse = new Sprite { name = "joyReverse" };

	/// <summary>A parking spot under the vehicle's ray, with its reference point as child 0.</summary>
	static GameObject Spot (string name, float x, float z, bool shown) {
		// The spot sits at y = -1 and its ref at local y 1, so the ref lands at y 0, the height
		// the vehicles are made at.
		var spot = Obj(name, null, x, -1, z, shown);
		spot.AddComponent<BoxCollider>().size = new Vector3(4, 0.2f, 4);
		// Ref reads child 0, so this must be the spot's first child.
		Obj(name + " ref", spot, 0, 1, 0);
		return spot;
	}

	static GameObject Ref (GameObject spot) {
		return spot.transform.GetChild(0).gameObject;
	}

	/// <summary>
	/// Unparented and placed from the spot's x and z only; e.g. Parking2 at (0, 20) gives an arrow
	/// at (0, 3, 17).
	/// </summary>
	static GameObject Arrow (GameObject spot, bool shown) {
		var p = spot.transform.position;
		return Obj("arrow " + spot.name, null, p.x, 3, p.z - 3, shown);
	}

	/// <summary>
	/// Both vehicles start at z -20 on their own lane, x 0 or 10, and are found elsewhere by the
	/// tag given here.
	/// </summary>
	static CarController Vehicle (string name, string tag, float x, Camera hud, UIController ui) {
		var v = Obj(name, null, x, 0, -20);
		v.tag = tag;
		Obj("smoke", v, 0, 2, 0, false);
		v.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
		v.AddComponent<Rigidbody>().mass = 100;
		v.AddComponent<AudioSource>();
		var car = v.AddComponent<CarController>();
		car.enginePower = 500;
		car.hcamera = hud;
		// Found by path, and GameObject.Find returns only active objects, so Controls and its pads
		// must already exist and be shown; both vehicles get the same pads.
		car.GasPad = GameObject.Find("Controls/GasPad");
		car.BreakPad = GameObject.Find("Controls/BreakPad");
		car.GearPad = GameObject.Find("Controls/GearPad");
		car.gearForward = gearForward;
		car.gearReverse = gearReverse;
		car.joyForward = joyForward;
		car.joyReverse = joyReverse;
		car.wheels = new Transform[4];
		car.tyre = new Transform[4];
		car.frdisks = new Transform[2];
		for (int i = 0; i < 4; i++) {
			// Even i gives x -1 and odd i x 1; i below 2 gives z 1.5, the side toward the spots,
			// and only those two wheels get a disk.
			var wheel = Obj("wheel" + i, v, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f);
			wheel.AddComponent<WheelCollider>();
			car.wheels[i] = wheel.transform;
			car.tyre[i] = Obj("tyre" + i, wheel, 0, 0, 0).transform;
			if (i < 2)
				car.frdisks[i] = Obj("disk" + i, wheel, 0, 0, 0).transform;
		}
		v.AddComponent<Rotation>().controller = ui;
		return car;
	}

	static void Level () {
		New();
		var start = Obj("StartPosition", null, 0, 0, 0).AddComponent<StartPosition>();
		start.startpositionsTruck = Obj("truck start", null, 0, 0, 0).transform;
		start.srat_posEXEVATOR = Obj("excavator start", null, 10, 0, 0).transform;
		var main = Cam("Main Camera", 0, 10, -15);
		main.tag = "MainCamera";
		main.gameObject.AddComponent<AudioSource>();
		var follow = main.gameObject.AddComponent<CameraFollow>();
		var dialogs = main.gameObject.AddComponent<GameDialogs>();
		var timer = main.gameObject.AddComponent<TimeController>();

		// The HUD: pads, lever and pause are sprites hit by rays from their own camera.
		pointer = Cam("HUD Camera", 0, 1000, -10);
		// At y 1000, away from the ground; with the HUD camera at x 0 and 800 by 480 screen, the
		// view spans about ±8.3 in x and ±5 in y, so GasPad at (6, -3) is inside.
		var controls = Obj("Controls", null, 0, 1000, 0);
		Sprite("GasPad", controls, 6, -3);
		Sprite("BreakPad", controls, 3, -3);
		Sprite("GearPad", controls, 6, 0).GetComponent<SpriteRenderer>().sprite = gearForward;
		var lever = Sprite("lever", controls, -6, -3, false);
		lever.GetComponent<SpriteRenderer>().sprite = joyForward;
		var hint = Sprite("joystick hint", controls, -6, 0);
		var bar = Obj("excavatorcontrollers", null, 0, 1000, 0);
		Sprite("pause", bar, -7, 4);
		var ui = bar.AddComponent<UIController>();
		// These names are what Hold and Click look up; the handler gets true on press and false on
		// release.
		UiButton("left", bar, down => { if (down) ui.OnLeftButtonDown(); else ui.OnLeftButtonUp(); });
		UiButton("right", bar, down => { if (down) ui.OnRightButtonDown(); else ui.OnRightButtonUp(); });

		var truck = Vehicle("truck", "excavator2", 0, pointer, ui);
		var excavator = Vehicle("excavator", "excavator", 10, pointer, ui);
		start.truck = truck.gameObject;
		start.Exevator = excavator.gameObject;
		follow.truck = truck.gameObject;
		follow.excavator = excavator.gameObject;

		// The flow's spots: the truck's on x = 0, the excavator's on x = 10, each ahead of the last.
		var parking2 = Spot("Parking2", 0, 20, true);
		// Only Parking2 starts shown; this and the spots below start hidden.
		var parking = Spot("Parking", 10, 15, false);
		var parking3 = Spot("Parking3", 0, 40, false);
		parking3.tag = "parking3";
		var exSpot2 = Spot("ex_spot2", 10, 35, false);
		// final_parking at z 60 and Parking_level2 at z 55 are both on the truck's lane.
		var finalParking = Spot("final_parking", 0, 60, false);
		var parkingLevel2 = Spot("Parking_level2", 0, 55, false);
		var parkingL2Exev = Spot("Parking_l2EXEV", 10, 55, false);

		var d2 = truck.gameObject.AddComponent<Detection2>();
		d2.parking = parking2;
		d2.parkingRef = Ref(parking2);
		d2.Arrow = Arrow(parking2, true);
		d2.Arrow.AddComponent<TargetPod>().arrowTarget = parking2;
		d2.Excavator_parking = parking;
		d2.paking_spot2 = parking3;
		d2.parkingREF2 = Ref(parking3);
		d2.ARROW_NEXT2 = Arrow(parking3, false);
		d2.ex_Paking2 = exSpot2;
		// The truck's Detection2 holds the final arrow, while its detection3 holds final_parking
		// and that spot's ref.
		d2.final_arrow = Arrow(finalParking, false);
		d2.parking_level2 = parkingLevel2;
		d2.parkingRef_l2 = Ref(parkingLevel2);
		d2.arrow_parkingL2 = Arrow(parkingLevel2, false);
		d2.parkking_l2Exev = parkingL2Exev;
		var d3 = truck.gameObject.AddComponent<detection3>();
		d3.parking = finalParking;
		d3.parkingRef = Ref(finalParking);
		d3.controls = controls;

		var d = excavator.gameObject.AddComponent<Detection>();
		// The hidden lever goes in the field named parking; the excavator's actual first spot goes
		// in paking_exevator.
		d.parking = lever;
		d.joystick = hint;
		d.parkingRef = Ref(parking);
		d.Arrow1 = Arrow(parking, true);
		d.paking_exevator = parking;
		d.arrow_nextexec = Arrow(exSpot2, false);
		d.paking_ref3 = Ref(exSpot2);
		d.Exec_parkingL2 = parkingL2Exev;
		d.Ref_execL2 = Ref(parkingL2Exev);
		d.arrow_L2exev = Arrow(parkingL2Exev, false);
		// Links the excavator's script to the truck's Detection2.
		d.script2 = d2;

		// Digging: the excavator's swing, scoop and dig clip, the sand piles it takes from and the
		// sand that grows in the truck.
		excavator.joystick = lever;
		excavator.excavatorbody = Obj("body", excavator.gameObject, 0, 1, 0);
		// Child of the body, so it turns with it; it starts hidden.
		excavator.excavatorinsand = Obj("scoop", excavator.excavatorbody, 0, 0, 3, false);
		excavator.paticlesofsnow = Obj("particles", excavator.gameObject, 0, 2, 3, false);
		// Parented to the truck, so the sand rides with it.
		excavator.SandInTRUCK = Obj("sand", truck.gameObject, 0, 1, 0, false);
		// At x 14, beside the excavator's lane, level with its spots at z 15, 35 and 55.
		excavator.icecube = Obj("sand pile 1", null, 14, 0, 15);
		excavator.icecube2 = Obj("sand pile 2", null, 14, 0, 35);
		excavator.icecube3 = Obj("sand pile 3", null, 14, 0, 55);
		foreach (var pile in new[] { excavator.icecube, excavator.icecube2, excavator.icecube3 })
			pile.transform.localScale = new Vector3(2, 4, 1.5f);
		excavator.excAnimation = new AnimationClip { name = "dig", length = 5 };
		// The clip's length of 5 becomes the dig state's length.
		excavator.gameObject.AddComponent<Animation>().AddClip(excavator.excAnimation, "dig");

		// Dialogs, wired to GameDialogs' buttons.
		dialogs.allBG = Obj("allBG", null, 0, 0, 0, false);
		dialogs.success = Obj("success", null, 0, 0, 0, false);
		dialogs.failed = Obj("failed", null, 0, 0, 0, false);
		dialogs.timesup = Obj("timesup", null, 0, 0, 0, false);
		dialogs.gameover = Obj("gameover", null, 0, 0, 0, false);
		dialogs.paused = Obj("paused", null, 0, 0, 0, false);
		// All five dialogs get a main button and each but paused a restart; the buttons dictionary
		// is keyed by name, so each later registration replaces the one before, and only the last
		// one made is kept; here the replaced handlers call the same GameDialogs method.
		foreach (var dialog in new[] { dialogs.success, dialogs.failed, dialogs.timesup, dialogs.gameover, dialogs.paused }) {
			Click("main", dialog, dialogs.Btn_Main);
			// Click's handler fires only on release.
			Click(dialog == dialogs.paused ? "resume" : "restart", dialog, dialog == dialogs.paused ? (System.Action)dialogs.Btn_Resume : dialogs.Btn_Restart);
		}
		Click("next", dialogs.success, dialogs.Btn_Next);
		dialogs.gearpad = truck.GearPad;
		dialogs.breakpad = truck.BreakPad;
		dialogs.racepad = truck.GasPad;
		timer.cam = pointer;
		timer.Controls = controls;
		// Resolves only because the pause sprite and its bar were made shown above.
		timer.buttonPaused = GameObject.Find("excavatorcontrollers/pause");
		timer.timeTM = Obj("time", null, 0, 0, 0).AddComponent<TextMesh>();
		timer.misssion_Statement = Obj("mission", null, 0, 0, 0, false);
		timer.missionText = timer.misssion_Statement.AddComponent<Text>();

		var gameplay = Obj("GamePlayController", null, 0, 0, 0).AddComponent<GamePlayController>();
		// Seven entries, indices 0 to 6, all hidden.
		gameplay.level = new GameObject[7];
		for (int i = 0; i < gameplay.level.Length; i++)
			gameplay.level[i] = Obj("level " + i, null, 0, 0, 0, false);
		var display = Obj("leveldisplay", null, 0, 0, 0);
		display.AddComponent<SpriteRenderer>();
		display.AddComponent<LevelDisplay>();

		// Helpers: a man who waves as the truck passes, a rock beside its way that it must not hit, and the rest.
		var man = Obj("man", null, 3, 0, 10);
		man.AddComponent<Animation>().AddClip(new AnimationClip { name = "Take 001", length = 2 }, "Take 001");
		// A trigger box 4 wide on the truck's lane at z 10, between its start and Parking2; the
		// man stands at x 3 beside it.
		var trigger = Obj("man trigger", null, 0, 0, 10);
		var box = trigger.AddComponent<BoxCollider>();
		box.size = new Vector3(4, 2, 2);
		box.isTrigger = true;
		trigger.AddComponent<mananimate>().man = man;
		// Its box spans x -5 to -3 while the truck's spans -1 to 1, so the truck reaches it only
		// by steering left.
		var rock = Obj("rock", null, -4, 0, 7);
		rock.tag = "unreal";
		rock.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		Obj("cloud", null, 0, 20, 30).AddComponent<DelItSelf>();
		Obj("mirror", null, 0, 2, -25).AddComponent<RearLookAt>().target = truck.transform;
		Obj("gizmo", null, 0, 0, 20).AddComponent<GizmoObject>();
		var path = Obj("path", null, 0, 0, 0).AddComponent<PathShow>();
		// p1 to p3 at z 20, 40 and 60, the z values of Parking2, Parking3 and final_parking.
		for (int i = 1; i <= 3; i++)
			Obj("p" + i, path.gameObject, 0, 0, 20 * i);
	}
}
