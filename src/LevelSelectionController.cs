/*
 * Reads the unlocked-level count from PlayerPrefs, setting it to 1 when unset, and deactivates the
 * first child of level entries 1 up to that count minus one. A click on a level no higher than the
 * count saves it under "level" and loads GamePlay.
 */
using UnityEngine;

public class LevelSelectionController : MonoBehaviour {

    public GameObject levels;
    int unLockedLevel;

    void Start()
    {
        unLockedLevel = PlayerPrefs.GetInt("LevelOpen");
        if (unLockedLevel == 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
            unLockedLevel = 1;
        }

        Debug.Log("====" + unLockedLevel);

        // Starts at 1, so for a count of 3 only entries 1 and 2 change.
        for (int i = 1; i < unLockedLevel; i++)
        {
            levels.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

    }
    
    public void OnLevelClick(int levelNo)
    {
	    Debug.Log (levelNo +" = "+ unLockedLevel);
        if (levelNo <= unLockedLevel)
        {
            Debug.Log("i am at level no = " + levelNo);
            PlayerPrefs.SetInt("level", levelNo);
            PlayerPrefs.SetInt("LevelOpen", unLockedLevel);
            Application.LoadLevel("GamePlay");
        }

    }
}
