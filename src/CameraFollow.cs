using UnityEngine;

/// <summary>
/// Sits on the main camera and follows the vehicle under control at the offset it starts with.
/// ChangeTarget hands control to the excavator and againchangeTarget back to the truck; only the
/// followed vehicle's CarController takes input.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public GameObject truck;
	public GameObject excavator;
	public GameObject target;
	Vector3 offset;

	void Start () {
		target = truck;
		offset = transform.position - target.transform.position;
	}

	void Update () {
		target.GetComponent<CarController>().isGameStarted(true);
		(target == truck ? excavator : truck).GetComponent<CarController>().isGameStarted(false);
		transform.position = target.transform.position + offset;
	}

	void ChangeTarget () {
		SetTarget(excavator);
	}

	void againchangeTarget () {
		SetTarget(truck);
	}

	// A parking snap left the vehicle kinematic; it must drive on to its next spot.
	void SetTarget (GameObject vehicle) {
		target = vehicle;
		target.GetComponent<Rigidbody>().isKinematic = false;
	}
}
