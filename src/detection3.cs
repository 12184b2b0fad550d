/*
 * Each frame casts a ray up to 20 units along the object's local down axis. On the first hit on a
 * collider named final_parking, it freezes the rigidbody and snaps the object onto parkingRef. It
 * then hides the final arrow and the parking marker. After a delay it shows the success dialog,
 * hides the controls and pauses the game.
 */
using UnityEngine;
using System.Collections;

public class detection3 : MonoBehaviour {
	RaycastHit hit;
	public GameObject parking,parkingRef;
	bool parked;
	public GameObject Arrow, particles, concreteinexcavator, concreteinfloor,controls;
	public int level;
	Camera cam;
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("level");

		cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 up = transform.TransformDirection(Vector3.up);

		if (Physics.Raycast (transform.position, -up , out hit , 20) && hit.collider.name == "final_parking" && !parked) {
			rigidbody.isKinematic=true;
			// Keeps the current height, so only x and z are snapped to the reference.
			transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
			transform.rotation = parkingRef.transform.rotation;
			
			GameObject.FindGameObjectWithTag ("excavator2").GetComponent<Detection2> ().final_arrow.SetActive (false);
			
			// Without this flag the snap and the coroutine would repeat on every later frame while
			// the ray still hits.
			parked=true;
			parking.SetActive (false);
			StartCoroutine ("finaldeplay", 3f);
			
		}
		
	}
	IEnumerator finaldeplay(float t){
		yield return new WaitForSeconds (t);
		cam.GetComponent<GameDialogs>().Dia_Success();
		controls.SetActive (false);
		// The pause comes only after the wait, because WaitForSeconds runs on scaled time and
		// would not finish at a time scale of 0.
		Time.timeScale = 0;
	}

	

}
