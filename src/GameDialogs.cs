/*
 * Shows the result and pause overlays. Each dialog activates its own panel plus allBG, hides the
 * gear, brake and race pads through DisableVehControls, hides the pause button through ShowAdd,
 * and sets TimeController.isGamePaused. Other scripts reach it on the main camera. diaCalled
 * latches once a result dialog has shown: Dia_Success and Dia_Failed check it, while Dia_GameOver
 * and Dia_TimesUp only set it. The buttons reload scenes by name or build index.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {
    public GameObject success;
    public GameObject failed;
    public GameObject timesup;
    public GameObject gameover;
    public GameObject paused;
    public GameObject allBG;
    public GameObject gearpad;
    public GameObject breakpad;
    public GameObject racepad;
    public static bool isGameOver=false;
    public GameObject btn_Paused;
    AudioClip levelcomplete;
    AudioClip levelfail;
	/// <summary>
	/// Once success, failure, game over or time up has shown, this stops Escape from pausing and
	/// stops a second result dialog.
	/// </summary>
	bool diaCalled=false;
    // Use this for initialization
    void Start () {

        MoPubAds.hideBanner();
        // Static fields and Time.timeScale outlive a scene load, so a level reloaded after a pause
        // or a result would start frozen without these resets.
        Time.timeScale = 1;
       
        isGameOver = false;
        diaCalled = false;
        // Looked up by path, replacing any value assigned in the Inspector.
        btn_Paused = GameObject.Find("excavatorcontrollers/pause");

        levelcomplete = Resources.Load<AudioClip>("complete");
        levelfail = Resources.Load<AudioClip>("fail");

	}


	// Update is called once per frame
	void Update () {

        // Escape does not set TimeController.isGamePaused, but the countdown still halts because
        // Time.deltaTime is 0 while timeScale is 0; Btn_Resume undoes each step here.
        if (Input.GetKeyDown(KeyCode.Escape)&&!diaCalled)
        {
            
            Dia_Paused(true);
            GameObject.FindGameObjectWithTag("excavator2").GetComponent<Rotation>().enabled = false;
            GameObject.FindGameObjectWithTag("excavator").GetComponent<Rotation>().enabled = false;

            GetComponent<TimeController>().Controls.SetActive(false);

            Time.timeScale = 0;


        }

    }
    public void ShowAdd()
    {
        if (btn_Paused)
        {
            btn_Paused.SetActive(false);
        }
    }

    public void Dia_Success()
    {
        // The interstitial request sits before the diaCalled check, so it runs on every call.
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		if(!diaCalled)
		{
			diaCalled=true;
        isGameOver = true;
       
        TimeController.isGamePaused = true;
        GetComponent<AudioSource>().PlayOneShot(levelcomplete);
        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
        // Stores the scene index of the level just completed when it is higher, so replaying an
        // earlier level locks no later one.
        if (PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel)
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel);
        int currentCash = PlayerPrefs.GetInt("Cash");

        // Example: scene index 4 gives (4 - 2) * 1000 = 2000. Cash is raised to the reward only
        // when lower and is never added to, so scene 2 gives 0 and changes nothing.
        int reward = (Application.loadedLevel - 2) * 1000;
        if (currentCash < reward)
        {
            PlayerPrefs.SetInt("Cash", reward);
        }
    }
	}

    public void Dia_Failed()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		if(!diaCalled)
		{
			diaCalled=true;
        isGameOver = true;
      TimeController.isGamePaused = true;
        GetComponent<AudioSource>().PlayOneShot(levelfail);
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
	}
    public void Dia_Paused(bool show)
    {
        paused.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);

    }
    public void Dia_GameOver()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        // Unlike the success and failure dialogs, this one neither checks diaCalled nor plays a
        // sound.
        TimeController.isGamePaused = true;
        diaCalled = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();


    }
    public void Dia_TimesUp()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        GetComponent<AudioSource>().PlayOneShot(levelfail);
        TimeController.isGamePaused = true;
        diaCalled = true;
        // Stops physics and deltaTime-based movement, which the success and failure dialogs leave
        // running.
        Time.timeScale = 0;
    
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
        ShowAdd();
    }
    public void DisableVehControls(bool active)
    {
        gearpad.SetActive(active);
        breakpad.SetActive(active);
        racepad.SetActive(active);
    }

    public void OnButtonMain()
    {
        // Loads "Main Menu", while Btn_Main loads "main"; both names must exist in the build
        // settings.
        Application.LoadLevel("Main Menu");
    }

	public void Btn_Main(){
		Application.LoadLevel("main");
	}
    public void Btn_Restart()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Btn_Next()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
        Time.timeScale = 1;

    }
    public void Btn_Resume()
    {
        MoPubAds.hideBanner();
        Dia_Paused(false);
        TimeController.isGamePaused = false;
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("excavator2").GetComponent<Rotation>().enabled = true;
        GameObject.FindGameObjectWithTag("excavator").GetComponent<Rotation>().enabled = true;

        GetComponent<TimeController>().Controls.SetActive(true);

    }
}
