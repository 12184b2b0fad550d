using UnityEngine;

/// <summary>
/// Steers its vehicle from UIController's left and right buttons each frame. TimeController and
/// GameDialogs switch it off and on through enabled.
/// </summary>
public class Rotation : MonoBehaviour {

	public UIController controller;
	CarController car;

	void Start () {
		car = GetComponent<CarController>();
	}

	void Update () {
		if (controller.isLeft)
			car.steer = -car.maxSteer;
		else if (controller.isRight)
			car.steer = car.maxSteer;
		else
			car.steer = 0;
	}
}
