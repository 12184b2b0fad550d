using UnityEngine;

public class TargetPod : MonoBehaviour {

	public GameObject arrowTarget;
	public int level;
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("level");

	}

	// Update is called once per frame
	void Update () {
		// Turns every frame so the forward axis keeps pointing at the target.
		transform.LookAt (arrowTarget.transform);
	}
}
