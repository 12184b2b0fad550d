/*
 * Plays levels from load to their end and checks, second by second of Engine.Run time, the intro,
 * wheel torques and steering, parking, the hand-over between truck and excavator, the digging
 * rounds and the success dialog with its PlayerPrefs. Movement comes from Physics.Step: a body
 * that is not kinematic moves along its forward at its wheels' total motor torque over its mass,
 * stands still while any wheel brakes and yaws by the largest steer angle. Positions therefore
 * show whether wheels were driven, and a kinematic or braked body must stay put. Play.Followed is
 * compared to the truck or excavator to tell which one is followed.
 */
using UnityEngine;
using Xunit;

/// <summary>A level from its start: the intro, driving, parking and hand-over, digging and its ends.</summary>
public class LevelTests {

	[Fact]
	public void StartShowsTheMissionAndCountdownThenHandsOverTheControls () {
		// Level 1 in scene 2: the timer reads 249/250 at load and 244/250 after the five-second
		// intro, one step per second.
		Play.Load(2, "level", 1);
		Assert.Equal("  Our mission in this level is to clear the sand from the entrance of 2 houses", GameObject.Find("mission").GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Play.Shown("Controls"));
		Assert.False(Play.Truck.GetComponent<Rotation>().enabled);
		Assert.Equal("249/250", GameObject.Find("time").GetComponent<TextMesh>().text);
		Assert.True(Play.Shown("level 1"));
		Assert.Equal(0f, Play.Truck.transform.position.z);
		Assert.Equal(10f, Play.Excavator.transform.position.x);
		Assert.Equal("1", GameObject.Find("leveldisplay").GetComponent<SpriteRenderer>().sprite.name);
		Engine.Run(5);
		Assert.False(Play.Shown("mission"));
		Assert.True(Play.Shown("Controls"));
		Assert.True(Play.Excavator.GetComponent<Rotation>().enabled);
		Assert.Equal("244/250", GameObject.Find("time").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GasDrivesTheRearWheelsAndTheButtonsSteer () {
		Play.Load(2);
		Engine.Run(5);
		// Left plus gas gives rear wheel 2 a torque of 300 and front wheel 0 a steer of -30;
		// Physics.Step yaws by the negative steer while moving, so forward tips toward -x and
		// after 0.5 s z exceeds 1 and x is below 0.
		Scenes.buttons["left"](true);
		Play.Press("GasPad");
		Engine.Run(0.5f);
		var car = Play.Truck.GetComponent<CarController>();
		Assert.Equal(300f, Play.Wheel(Play.Truck, 2).motorTorque);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 0).motorTorque);
		Assert.Equal(-30f, Play.Wheel(Play.Truck, 0).steerAngle);
		// The front disk turns negatively about y with the steering, the rear tyre spins about x,
		// and under gas the engine pitch rises above 1.
		Assert.True(car.frdisks[0].localRotation.y < 0f);
		Assert.True(car.tyre[2].localRotation.x != 0f);
		Assert.True(car.carIdle_audio.pitch > 1f);
		Assert.True(Play.Truck.transform.position.z > 1f);
		Assert.True(Play.Truck.transform.position.x < 0f);
		// Releasing both the left button and the gas must zero torque and steering within one
		// frame.
		Scenes.buttons["left"](false);
		Play.Release();
		Engine.Frame();
		Assert.Equal(0f, Play.Wheel(Play.Truck, 2).motorTorque);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 0).steerAngle);
	}

	[Fact]
	public void ReverseGearDrivesBackwards () {
		Play.Load(2);
		Engine.Run(5);
		// One click on the gear pad selects reverse; gas then puts -300 on rear wheel 3, which
		// Physics.Step turns into a negative speed, moving the truck toward -z.
		Scenes.Click("GearPad");
		Assert.Equal("gearReverse", GameObject.Find("GearPad").GetComponent<SpriteRenderer>().sprite.name);
		Play.Press("GasPad");
		Engine.Run(0.5f);
		Assert.Equal(-300f, Play.Wheel(Play.Truck, 3).motorTorque);
		Assert.True(Play.Truck.transform.position.z < 0f);
	}

	[Fact]
	public void BrakeSetsBrakeTorqueOnAllWheelsAndNoDrive () {
		Play.Load(2);
		Engine.Run(5);
		Play.Press("BreakPad");
		// Brake torque 5 on all four wheels; in Physics.Step any brake torque above zero stops the
		// body.
		Engine.Run(0.2f);
		for (int i = 0; i < 4; i++)
			Assert.Equal(5f, Play.Wheel(Play.Truck, i).brakeTorque);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 2).motorTorque);
	}

	[Fact]
	public void FourWheelDriveDrivesTheFrontWheelsTooUntilBrakeOrPause () {
		// With fourwheeldrive set to 1, front wheels 0 and 1 also get 300; Pause(true) zeroes the
		// torque at once, without a frame.
		Play.Load(2, "fourwheeldrive", 1);
		Engine.Run(5);
		Play.Press("GasPad");
		Engine.Run(0.2f);
		Assert.Equal(300f, Play.Wheel(Play.Truck, 0).motorTorque);
		Assert.Equal(300f, Play.Wheel(Play.Truck, 1).motorTorque);
		var car = Play.Truck.GetComponent<CarController>();
		car.Pause(true);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 0).motorTorque);
		car.Pause(false);
		Engine.Frame();
		// The finger slides off the gas pad before it lifts, so the gas stays on until the brake.
		Input.mousePosition = Vector3.zero;
		Play.Release();
		Assert.Equal(300f, Play.Wheel(Play.Truck, 0).motorTorque);
		// Only the brake pad ends the gas that stayed on after the slid-off release.
		Play.Press("BreakPad");
		Engine.Frame();
		Assert.Equal(0f, Play.Wheel(Play.Truck, 0).motorTorque);
		Assert.Equal(0f, Play.Wheel(Play.Truck, 1).motorTorque);
	}

	[Fact]
	public void TouchesDriveOnAndroidAndLiftingEveryFingerStops () {
		Play.Load(0);
		// The platform is switched to Android between loading scene 0 and scene 2, so scene 2
		// starts on Android; 5.1 s lets the intro finish before the touch.
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel(2);
		Engine.Run(5.1f);
		var gas = Scenes.pointer.WorldToScreenPoint(GameObject.Find("GasPad").transform.position);
		// A touch begins on the gas pad's screen point, then stays stationary for one second;
		// clearing every touch must cut the torque on the next frame.
		Input.touches.Add(new Touch { position = gas, phase = TouchPhase.Began });
		Engine.Frame();
		Input.touches[0] = new Touch { position = gas, phase = TouchPhase.Stationary };
		Engine.Run(1);
		Assert.Equal(300f, Play.Wheel(Play.Truck, 2).motorTorque);
		Assert.True(Play.Truck.transform.position.z > 1f);
		Input.touches.Clear();
		Engine.Frame();
		Assert.Equal(0f, Play.Wheel(Play.Truck, 2).motorTorque);
	}

	[Fact]
	public void ParkingSnapsOnceAndHandsControlToTheExcavator () {
		Play.Load(2);
		Engine.Run(5);
		// Four seconds of gas bring the truck to its spot, where it is set to exactly z 20 and
		// made kinematic, so Physics.Step gives it no more speed; three seconds later control
		// passes to the excavator.
		Scenes.Hold("GasPad", 4);
		Assert.Equal(20f, Play.Truck.transform.position.z);
		Assert.True(Play.Truck.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Play.Shown("Parking2"));
		Assert.False(Play.Shown("arrow Parking2"));
		Assert.Equal(Play.Truck, Play.Followed);
		Engine.Run(3);
		Assert.True(Play.Shown("Parking"));
		Assert.Equal(Play.Excavator, Play.Followed);
		Assert.False(Play.Truck.GetComponent<CarController>().isGameStart);
		// The same gas now moves only the excavator, to z 15, while the kinematic truck stays at
		// 20; the lever then appears.
		Scenes.Hold("GasPad", 3);
		Assert.Equal(20f, Play.Truck.transform.position.z);
		Assert.Equal(15f, Play.Excavator.transform.position.z);
		Assert.True(Play.Shown("lever"));
		Assert.False(Play.Shown("Parking"));
		Assert.False(Play.Shown("arrow Parking"));
	}

	[Fact]
	public void DiggingFillsTheTruckAndTheSecondRoundEndsInSuccess () {
		Play.Load(2);
		// ToExcavator and ParkAndDig(3) bring the excavator to its spot and dig, and the pile must
		// shrink below height 4.
		Play.ToExcavator();
		Play.ParkAndDig(3);
		Assert.True(GameObject.Find("sand pile 1").transform.localScale.y < 4f);
		Engine.Run(2);
		// One step of sand a load: the lever and the load both count loop, so the third load makes 4 + 5 / 2.
		Assert.Equal(6f, GameObject.Find("truck/sand").transform.localScale.y);
		Assert.Equal(Play.Truck, Play.Followed);
		// The second round goes through ex_spot2; final_parking then leads the truck to the
		// success dialog, which stops time and sets LevelOpen to 2 while Cash stays 0.
		Assert.True(Play.Shown("Parking3"));
		Assert.False(Play.Shown("lever"));
		Scenes.Hold("GasPad", 4);
		Engine.Run(3);
		Assert.True(Play.Shown("ex_spot2"));
		Assert.Equal(Play.Excavator, Play.Followed);
		Play.ParkAndDig(4);
		Assert.True(Play.Shown("final_parking"));
		Assert.Equal(Play.Truck, Play.Followed);
		Scenes.Hold("GasPad", 4);
		Engine.Run(3);
		Assert.True(Play.Shown("success"));
		Assert.False(Play.Shown("Controls"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
		// Back in the menu, level 2 must be unlocked and level 3 still locked, matching LevelOpen
		// 2.
		Scenes.Click("main");
		Scenes.Click("play");
		Assert.False(Play.Shown("level2/lock"));
		Assert.True(Play.Shown("level3/lock"));
	}

	[Theory]
	[InlineData(0, 2000)]
	[InlineData(5000, 5000)]
	public void SceneFourSucceedsAfterOneRoundRaisingCashOnlyWhenLower (int cash, int expected) {
		// Scene 4 needs one round; its success raises Cash to 2000 only when the stored amount is
		// lower, so 0 becomes 2000 while 5000 stays.
		Play.Load(4, "Cash", cash);
		Play.ToExcavator();
		Play.ParkAndDig(3);
		Engine.Run(5);
		Assert.True(Play.Shown("success"));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));
		Assert.Equal(expected, PlayerPrefs.GetInt("Cash"));
	}

	[Theory]
	[InlineData(3)]
	[InlineData(6)]
	public void ScenesThreeAndSixDigAThirdRound (int scene) {
		// Scenes 3 and 6 add a third round: after the second dig the truck goes to Parking_level2,
		// then the excavator to Parking_l2EXEV at z 55 with check_1 set.
		Play.Load(scene);
		Play.ToSecondRound();
		Play.ParkAndDig(4);
		Engine.Run(2);
		Assert.True(Play.Shown("Parking_level2"));
		Scenes.Hold("GasPad", 4);
		Engine.Run(3);
		Assert.True(Play.Shown("Parking_l2EXEV"));
		Assert.Equal(Play.Excavator, Play.Followed);
		Scenes.Hold("GasPad", 4);
		Assert.Equal(55f, Play.Excavator.transform.position.z);
		Assert.True(Play.Excavator.GetComponent<CarController>().check_1);
		// Three lever clicks, six seconds apart, must not show success until two seconds after the
		// last.
		for (int i = 0; i < 3; i++) {
			Assert.False(Play.Shown("success"));
			Scenes.Click("lever");
			Engine.Run(6);
		}
		Engine.Run(2);
		Assert.True(Play.Shown("success"));
	}
}
