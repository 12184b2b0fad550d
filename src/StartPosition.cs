using UnityEngine;

/// <summary>
/// Puts the truck and excavator at their start points when the scene loads. Rotations are left
/// unchanged.
/// </summary>
public class StartPosition : MonoBehaviour {

	public Transform startpositionsTruck;
	public Transform srat_posEXEVATOR;
	public GameObject truck;
	public GameObject  Exevator;
	public int levelOpen;
	// Use this for initialization
	void Start () {
		levelOpen = PlayerPrefs.GetInt ("LevelOpen");
		Debug.Log (levelOpen);
		
		truck.transform.position = startpositionsTruck.transform.position;
		Exevator.transform.position = srat_posEXEVATOR.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
