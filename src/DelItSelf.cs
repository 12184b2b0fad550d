using UnityEngine;

/// <summary>
/// Moves its object upward every frame.
/// </summary>
public class DelItSelf : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 0.1 per frame is tied to frame rate: 60 frames per second rise 6 units per second.
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + 0.1f, transform.localPosition.z);
	}


}
