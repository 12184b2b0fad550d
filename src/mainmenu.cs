/*
 * Runs the main menu. Awake sets up the banner and preloads three interstitial ads. Start shows
 * the banner and, after a return from play, also shows the game-end interstitial. Each frame it
 * handles the Escape key and left clicks, which are raycast against menu colliders and matched by
 * name or object reference. A click can load the game, open links or feedback, or show or hide an
 * exit dialog that swaps places with the main buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
public class mainmenu : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	public GameObject  dialogexit,fb,exit,play,moreapps,yes,no;
	bool Exitadd;

	/// <summary>
	/// Static, so its value survives scene loads; pressing play sets it, and the next Start of this
	/// menu then shows the game-end ad.
	/// </summary>
	public static bool isBackToMainMenu=false;

	void Awake()
	
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);

		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId); 
		
		
	}

	// Use this for initialization
	void Start () {

		if (isBackToMainMenu)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}


		MoPubAds.showBanner();
		
		Exitadd = false;
	}

	/// <summary>
	/// A clicked button is tinted gray and then set back to white after 0.2 seconds of scaled time.
	/// </summary>
	IEnumerator changecolor(GameObject gob){
		yield return new WaitForSeconds (0.2f);
		
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}

	// Update is called once per frame
	void Update () {
		
		// Exit on android back key
		if(Input.GetKeyDown(KeyCode.Escape))
		{   
			MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
			//exit new dialog
			dialogexit.SetActive (true);
			
			fb.SetActive (false);
			exit.SetActive (false);
			play.SetActive (false);
			moreapps.SetActive (false);
			
			
		}
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray is cast every frame, but buttons react only on the frame the left mouse button
		// goes down.
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);

			//if play button pressed
			if (hit.collider.name == "play"){

				isBackToMainMenu=true;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				
				
			  Application.LoadLevel(1);
			}

			// This button matches either by its collider name or by the assigned moreapps
			// reference.
			if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps) {
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				AGameUtils.moreAppsLink();
				
			}
			if (hit.collider.name == "feedback") {
				AGameUtils.SendFeedbackMail();
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
			}
			if(hit.collider.name == "exit")
			{
		MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);

				hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				
				
				//exit new dialog
				dialogexit.SetActive (true);
				
				fb.SetActive (false);
				exit.SetActive (false);
				play.SetActive (false);
				moreapps.SetActive (false);
				
			}
			// The yes and no buttons are compared by reference, so their names do not matter.
			if(hit.collider.gameObject == yes)
			{
				Application.Quit ();
			}
			
			if(hit.collider.gameObject == no)
			{
				Debug.Log("quit");
				
				// This reverses the exit path by hiding the dialog and showing the four main
				// buttons again.
				dialogexit.SetActive (false);
				
				fb.SetActive (true);
				exit.SetActive (true);
				play.SetActive (true);
				moreapps.SetActive (true);				
				
				
			}
			
			

			
			
		}

		
	}
}
