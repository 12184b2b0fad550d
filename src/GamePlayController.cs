using UnityEngine;

public class GamePlayController : MonoBehaviour {

    public GameObject[] level;
    public int levelSelected;
    public int levelOpen;

    void Start() {
        levelSelected = PlayerPrefs.GetInt("level");
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
        // Index comes from "level", the level chosen on the selection screen; an unset key gives 0,
        // and an out-of-range index throws.
        level[levelSelected].SetActive(true);
    }

    void Update()
    {
    }

}
