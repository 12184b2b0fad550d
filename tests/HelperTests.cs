/*
 * Checks the helper scripts of scene 2 (arrows and mirror that face their targets, the rising
 * cloud, the waving man, the level sign, the pads' screen placement and the gizmos) and
 * CarController's public calls. It reads transforms, components and the recorded Gizmos draws
 * after Engine.Run or Engine.Frame. Near compares vectors to within 0.001, so directions built
 * from float rotations still match.
 */
using UnityEngine;
using Xunit;

/// <summary>The scene helpers and CarController's public calls.</summary>
public class HelperTests {

	static void Near (Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
	}

	[Fact]
	public void ArrowsFaceTheirTargetsAndTheCloudRises () {
		Play.Load(2);
		var arrow = GameObject.Find("arrow Parking2").transform;
		// An arrow's forward must be the unit direction from it to its parking spot, and the
		// mirror's forward the direction from the truck to the mirror.
		Near((GameObject.Find("Parking2").transform.position - arrow.position).normalized, arrow.forward);
		var mirror = GameObject.Find("mirror").transform;
		Near((mirror.position - Play.Truck.transform.position).normalized, mirror.forward);
		var cloud = GameObject.Find("cloud").transform;
		float y = cloud.position.y;
		Engine.Run(1);
		// One second of run time raises the cloud by 6 units, checked to three decimal places.
		Assert.Equal(y + 6f, cloud.position.y, 3);
	}

	[Fact]
	public void TheManWavesAsTheTruckPassesAndTheLevelSignGoesAfterASecond () {
		Play.Load(2);
		Engine.Run(5);
		// Two seconds of gas after the intro bring the truck past the man, whose Take 001 clip
		// must be playing.
		Scenes.Hold("GasPad", 2);
		Assert.True(GameObject.Find("man").GetComponent<Animation>().IsPlaying("Take 001"));
		// Dell must hide the level sign after one second: still shown at 0.9 s, gone by 1.1 s.
		GameObject.Find("leveldisplay").GetComponent<LevelDisplay>().Dell();
		Engine.Run(0.9f);
		Assert.True(Play.Shown("leveldisplay"));
		Engine.Run(0.2f);
		Assert.False(Play.Shown("leveldisplay"));
	}

	[Fact]
	public void PadsKeepTheirDistanceFromTheRightEdgeOnAWiderScreen () {
		// Screen.width is static and shared by every test, so the finally block puts it back to
		// 800 even when an assertion fails.
		Screen.width = 1600;
		try {
			Play.Load(2);
			Engine.Run(5);
			// On a 1600-pixel screen the gas pad must sit at x 1460 and the brake pad at 1240,
			// that is 140 and 360 pixels from the right edge.
			Assert.Equal(1460f, Scenes.pointer.WorldToScreenPoint(GameObject.Find("GasPad").transform.position).x, 2);
			Assert.Equal(1240f, Scenes.pointer.WorldToScreenPoint(GameObject.Find("BreakPad").transform.position).x, 2);
		} finally {
			Screen.width = 800;
		}
	}

	[Fact]
	public void GizmosDrawTheScaledCubeAndThePathWithoutItsOwnTransform () {
		Play.Load(2);
		// With GSize 2 one cube must be drawn with (4,4,4) as its second vector; the three path
		// points p1 to p3 give two lines running from p1's world position to p3's.
		GameObject.Find("gizmo").GetComponent<GizmoObject>().GSize = 2f;
		Engine.Frame();
		Assert.Single(Gizmos.cubes);
		Near(new Vector3(4, 4, 4), Gizmos.cubes[0][1]);
		Assert.Equal(2, Gizmos.lines.Count);
		Near(GameObject.Find("p1").transform.position, Gizmos.lines[0][0]);
		Near(GameObject.Find("p3").transform.position, Gizmos.lines[1][1]);
	}

	[Fact]
	public void PublicCallsPauseTheCarStopItsSoundAndRearmTheRounds () {
		Play.Load(2);
		Engine.Run(5);
		var car = Play.Truck.GetComponent<CarController>();
		// While paused, half a second of gas must leave wheel 0 with brake torque 90, rear wheel 2
		// with no motor torque, the truck at z 0 and the idle sound playing.
		car.Pause(true);
		Play.Press("GasPad");
		Engine.Run(0.5f);
		Assert.Equal(90f, Play.Wheel(Play.Truck, 0).brakeTorque);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 2).motorTorque);
		Assert.Equal(0f, Play.Truck.transform.position.z);
		Assert.True(car.carIdle_audio.isPlaying);
		car.SoundStop();
		Assert.False(car.carIdle_audio.isPlaying);
		// Default after a gear switch must bring the gear pad back to its forward sprite.
		Scenes.Click("GearPad");
		car.Default();
		Assert.Equal("gearForward", GameObject.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
		// Reset_timeToPick1 must leave check_1 false on the excavator in scene 2 and true in scene
		// 3.
		Play.Excavator.GetComponent<CarController>().Reset_timeToPick1();
		Assert.False(Play.Excavator.GetComponent<CarController>().check_1);
		Play.Load(3);
		Play.Excavator.GetComponent<CarController>().Reset_timeToPick1();
		Assert.True(Play.Excavator.GetComponent<CarController>().check_1);
	}
}
