/*
 * Casts the same downward 20-unit ray as Detection and checks it against the names "Parking2" and
 * "Parking_level2" and the tag "parking3". On the first hit of each, the rigidbody turns
 * kinematic, x, z and rotation snap to a reference while height stays, and markers hide. A
 * coroutine then waits 3 seconds, shows the next marker, sends "ChangeTarget" up from the main
 * camera and, in two cases, re-enables an arrow on the Detection of the object tagged "excavator".
 * A collision with an "unreal"-tagged object shows the first child and, 3 seconds later, the
 * failure dialog.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {
	RaycastHit hit;
	public GameObject  parking,parkingRef;
	private bool parked=false;
	private bool parked1=false;
	public GameObject Arrow;
	public GameObject Excavator_parking;
	Camera cam;
	public GameObject parkingREF2,paking_spot2,ex_Paking2,ARROW_NEXT2;
	public GameObject final_arrow;
	bool check=false;
	public int levelSelected;
	public GameObject parking_level2,parkingRef_l2,parkking_l2Exev,arrow_parkingL2;

	// Use this for initialization
	void Start () {
		// Cached for GameOverUp, which reaches GameDialogs through it.
		cam=GameObject.FindWithTag("MainCamera").camera;
		levelSelected=PlayerPrefs.GetInt("level");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 up = transform.TransformDirection(Vector3.up);


		if (Physics.Raycast(transform.position, -up,out hit,20)) {
			if (hit.collider.name=="Parking2" && parked==false) {
								rigidbody.isKinematic=true;
				// Keeping the current y leaves the object's height untouched while x and z snap.
				transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
				transform.rotation=parkingRef.transform.rotation;
				Arrow.SetActive(false);
				parked=true;
				parking.SetActive(false);
				// Started by name, so this string must match the coroutine's name.
				StartCoroutine("Delay",3);
			}

						// This spot is matched by tag, not by name.
						if (hit.collider.tag=="parking3" && check==false) {
								rigidbody.isKinematic=true;
								transform.position=new Vector3(parkingREF2.transform.position.x,transform.position.y,parkingREF2.transform.position.z);
								transform.rotation=parkingREF2.transform.rotation;

				GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().ARROW_NEXT2.SetActive(false);
				check=true;
				Debug.Log("parking3");
				GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().paking_spot2.SetActive(false);
				StartCoroutine("Delay1",3);

			}
			if (hit.collider.name=="Parking_level2" && parked1==false) {
				rigidbody.isKinematic=true;
				transform.position=new Vector3(parkingRef_l2.transform.position.x,transform.position.y,parkingRef_l2.transform.position.z);
				transform.rotation=parkingRef_l2.transform.rotation;
				parked1=true;
				Arrow.SetActive(false);
				GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().arrow_parkingL2.SetActive(false);
				parking_level2.SetActive(false);
				StartCoroutine("Delay2",3);
			}
		}
	}
	
		IEnumerator Delay1(float t)
		{
				yield return new WaitForSeconds (t);
				ex_Paking2.SetActive (true);
				// SendMessageUpwards reaches components on the camera object and its parents.
				GameObject.FindGameObjectWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget");
				GameObject.FindGameObjectWithTag ("excavator").GetComponent<Detection>().arrow_nextexec.SetActive (true);
		}
	void OnCollisionEnter(Collision col)
	{

		if(col.gameObject.tag=="unreal")
		{
			// GetChild(0) needs at least one child under this object.
			transform.GetChild(0).gameObject.SetActive(true);
			StartCoroutine(GameOverUp(3f));

			}
	}
	IEnumerator GameOverUp(float time)
	{
		yield return new WaitForSeconds(time);
		cam.GetComponent<GameDialogs>().Dia_Failed();

	}
	
	IEnumerator Delay(float t)
	{
				yield return new WaitForSeconds (t);
				Excavator_parking.SetActive (true);
				GameObject.FindGameObjectWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget");
		
	}
	IEnumerator Delay2(float t)
	{
		yield return new WaitForSeconds (t);
		parkking_l2Exev.SetActive (true);
		GameObject.FindGameObjectWithTag ("excavator").GetComponent<Detection>().arrow_L2exev.SetActive (true);
		GameObject.FindGameObjectWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget");

	}
}
