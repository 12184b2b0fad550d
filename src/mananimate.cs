using UnityEngine;

public class mananimate : MonoBehaviour {
	public GameObject man; 
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		Debug.Log("Entered");
		// Needs a legacy Animation component on man holding a clip named "Take 001".
		man.animation.Play("Take 001");
		
	}
}
