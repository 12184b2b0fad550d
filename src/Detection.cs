/*
 * Each frame casts a ray up to 20 units along the object's local down axis. The first time it
 * lands on one of three named parking colliders, it makes the rigidbody kinematic, snaps the
 * object onto a reference object's pose, hides guide arrows and markers, and shows the parking
 * object. Each spot has its own latch, so each snap happens at most once per scene load. Markers
 * are switched between this script and Detection2 through the objects tagged "excavator" and
 * "excavator2".
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	public GameObject parking;
	public GameObject joystick;
	public GameObject parkingRef;
	public GameObject excavatorinsand;
	public GameObject Arrow1;
	public GameObject paking_exevator;
	public GameObject arrow_nextexec;

	public Detection2 script2;
	public GameObject arrow_spot3;
	public GameObject paking_ref3;

	 public int levelSelected;


	private bool status=false;
	private bool status2=false;
	private bool status_L2=false;
	public GameObject Exec_parkingL2;
	public GameObject Ref_execL2;
	public GameObject arrow_L2exev;
	RaycastHit hit;

	void Start () {
		// Read once; PlayerPrefs returns 0 when the "level" key was never set.
		levelSelected=PlayerPrefs.GetInt("level");
	}

	void Update () {

		Vector3 up = transform.TransformDirection(Vector3.up);
		if (Physics.Raycast(transform.position, -up,out hit,20)) {
						if (hit.collider.name=="Parking" && status==false) {
							// Kinematic stops physics from pushing the object off the snapped
							// pose.
							rigidbody.isKinematic=true;
						// All three axes are copied, unlike Detection2, which keeps its own
						// height.
						transform.position=new Vector3(parkingRef.transform.position.x,parkingRef.transform.position.y,parkingRef.transform.position.z);
							transform.rotation=parkingRef.transform.rotation;
							Arrow1.SetActive(false);
							status=true; 
							parking.SetActive(true);
				
							joystick.SetActive(false);
																paking_exevator.SetActive(false);
			
						} 
			if (hit.collider.name=="ex_spot2" && status2==false) {
				rigidbody.isKinematic=true;
				transform.position=new Vector3(paking_ref3.transform.position.x,paking_ref3.transform.position.y,paking_ref3.transform.position.z);
				transform.rotation=paking_ref3.transform.rotation;

				arrow_nextexec.SetActive(false);
				status2=true;
		
				// Hides the ex_Paking2 marker of the Detection2 on the object tagged "excavator2";
				// Delay1 is what turns such a marker on.
				GameObject.FindGameObjectWithTag("excavator2").GetComponent<Detection2>().ex_Paking2.SetActive(false);
				parking.SetActive(true);
				
				GetComponent<CarController>().Reset_timeToPick();
				GetComponent<CarController>().park3=true;
			}
			// The level-2 spot is only checked in scene indices 3 and 6.
			if(Application.loadedLevel==3 || Application.loadedLevel==6)
			{
				if (hit.collider.name=="Parking_l2EXEV" && status_L2==false) {
					rigidbody.isKinematic=true;
					transform.position=new Vector3(Ref_execL2.transform.position.x,Ref_execL2.transform.position.y,Ref_execL2.transform.position.z);
					transform.rotation=Ref_execL2.transform.rotation;
					Arrow1.SetActive(false);
					
					status_L2=true;
					Exec_parkingL2.SetActive(false);
					
					GameObject.FindGameObjectWithTag("excavator").GetComponent<Detection>().arrow_L2exev.SetActive(false);
					parking.SetActive(true);
					
					GetComponent<CarController>().Reset_timeToPick();
					GetComponent<CarController>().check_1=true;
				}
			}
		}
	}
}
