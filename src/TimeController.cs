/*
 * Runs the per-level countdown and mission intro. Start picks the mission text by scene index,
 * shows it, and disables Rotation on both excavators until Mission_Statement restores them and the
 * controls after 5 seconds. Update raycasts mouse clicks against the pause button, counts the
 * limit down while not paused, calls Dia_TimesUp once when it passes zero, and prints
 * remaining/total.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	public TextMesh timeTM;
	public float timeToCompleteLevel;
	public static bool isTimeOver = false;
    public static bool isGamePaused = false;
    /// <summary>
    /// Indexed directly by build index, so scene 3 gets 300 seconds and scene 4 gets 100; scenes
    /// beyond index 19 have no entry.
    /// </summary>
    private int[] timeToCompleteLevels = new int[]{ 250,250,250,300,100, 150,300, 250, 250, 250, 250, 250, 
		250, 250, 250, 250, 250, 250, 250,250 };
    public GameObject buttonPaused;
    public GameObject Controls;
    public Camera cam;
    private RaycastHit hit;
    private Ray ray;
    private bool checkIt = false;
    public Text missionText;
    public GameObject misssion_Statement;
    // Use this for initialization
    void Start () {
        // Kept hidden while the mission statement shows.
        Controls.SetActive(false);
        GetComponent<AudioSource>().loop = true;
        if (Application.loadedLevel == 2)
        {
            missionText.text = "  Our mission in this level is to clear the sand from the entrance of 2 houses" ;
        }
        else if (Application.loadedLevel == 3)
        {
            missionText.text = " Our mission in this level is to clear the sand from the entrance of 3 houses";
        }
        else if (Application.loadedLevel == 4)
        {
            missionText.text = "Our mission in this level is to clear out the sand from the road";
        }
        else if (Application.loadedLevel == 5)
        {
            missionText.text = " Our mission in this level is to clear out the sand from the bridge";
        }
        else
        {
            missionText.text = " Our mission in this level is to clear the sand from the entrance of 2 houses and 1 road";
        }
        
        misssion_Statement.SetActive(true);
        GameObject.FindGameObjectWithTag("excavator2").GetComponent<Rotation>().enabled = false;
        GameObject.FindGameObjectWithTag("excavator").GetComponent<Rotation>().enabled = false;

        StartCoroutine("Mission_Statement", 5f);
        timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];
        checkIt = false;
		// Statics persist across scene loads, so both flags are cleared for each level.
		isTimeOver = false;
        isGamePaused = false;
    }

	// Update is called once per frame
	void Update () {
        ray = cam.ScreenPointToRay(Input.mousePosition);
       
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                // Only a click whose ray hits the buttonPaused collider pauses.
                if (hit.collider.gameObject == buttonPaused)
                {
                    MoPubAds.showBanner();
                    GetComponent<GameDialogs>().Dia_Paused(true);
                    isGamePaused = true;
                    Controls.SetActive(false);
                    Time.timeScale = 0;

                }
            }
        }




		// Counting stops once the value drops below zero, so it ends slightly negative: 0.01 minus
		// a 0.02-second frame gives -0.01.
		if(timeToCompleteLevel>=0 && isGamePaused==false)
		timeToCompleteLevel -= Time.deltaTime;
        
        
		// isTimeOver makes the dialog fire only once.
		if (timeToCompleteLevel<0 && isTimeOver==false){
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
			isTimeOver=true;
            Controls.SetActive(false);
        }
		// The cast truncates toward zero, so 249.7 shows "249/250" and -0.01 shows "0/250" in a
		// 250-second level.
		timeTM.text = ((int)timeToCompleteLevel).ToString () + "/" + timeToCompleteLevels [Application.loadedLevel].ToString ();
	}
	
	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}
    /// <summary>
    /// Started from Start with 5 seconds; this is where play actually begins.
    /// </summary>
    IEnumerator Mission_Statement(float t)
    {
        yield return new WaitForSeconds(t);
        misssion_Statement.SetActive(false);
        Controls.SetActive(true);
        missionText.text = string.Empty;
        GameObject.FindGameObjectWithTag("excavator2").GetComponent<Rotation>().enabled = true;
        GameObject.FindGameObjectWithTag("excavator").GetComponent<Rotation>().enabled = true;

    }
}
