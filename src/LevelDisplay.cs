/*
 * Shows the Resources sprite "levels/N", N being the scene index minus one (scene 3 loads
 * "levels/2"); Dell removes the object after one second.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {
    public Sprite spr;
	// Use this for initialization
	void Start () {
        spr = Resources.Load<Sprite>("levels/" + (Application.loadedLevel - 1).ToString());

        GetComponent<SpriteRenderer>().sprite = spr;
	}
	
    public void Dell()
    {

      Destroy(gameObject, 1);

    }
}
