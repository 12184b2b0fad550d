/*
 * Loads the LevelSlection scene when the play button handler runs.
 */
using UnityEngine;

public class MainMenuCONTROLLER : MonoBehaviour {

    void Start()
    {

    }

    public void OnPlayButton()
    {

        Application.LoadLevel("LevelSlection");
    }
}
