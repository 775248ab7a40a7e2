/*
 * Saves the clicked level's configuration into PlayerPrefs and moves on through the level-scene
 * interstitial. Each button wires its own click to ShowMissionTargetPanel in Start, while only the
 * first one to wake becomes the static instance and is kept across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;


public class LevelButton : MonoBehaviour
{

    public static LevelButton instance;
    public Text LevelText;
    public int total_Birds;
    public int total_Stands;
    public int total_Arrows;
    public int up;
    public int down;
    public int noOfPath;
    public int Eagle;
    public int reven;
    public int rooster;
    public int stork;
    public int yellow;
    public int AnimNo;
    public bool eat;
    public bool walk;
    public bool jump;
    public bool run;
    public bool headShot;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);


        }

    }
    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            ShowMissionTargetPanel();
        });
    }
    
    public void ShowMissionTargetPanel()
    {
        musicController.instance.button_click();
        // The level number comes from the child Text label, which int.Parse requires to be an
        // integer; a label of 21 stores 21 and later sends the player to the instruction scene.
        PlayerPrefs.SetInt("LoadedLevelNumber", int.Parse(GetComponentInChildren<Text>().text));

        PlayerPrefs.SetInt("TotalBirds", total_Birds);
        PlayerPrefs.SetInt("TotalArrows",total_Arrows);
        PlayerPrefs.SetInt("TotalStands", total_Stands);
        PlayerPrefs.SetInt("up", up);
        PlayerPrefs.SetInt("down", down);
        PlayerPrefs.SetInt("noOfPath", noOfPath);
        PlayerPrefs.SetInt("eagle", Eagle);
        PlayerPrefs.SetInt("reven", reven);
        PlayerPrefs.SetInt("rooster", rooster);
        PlayerPrefs.SetInt("stork", stork);
        PlayerPrefs.SetInt("yellow", yellow);
        // PlayerPrefs has no bool type, so flags are stored as 1 or 0.
        PlayerPrefs.SetInt("eat", eat == true?1:0);
        PlayerPrefs.SetInt("walk", walk == true ? 1 : 0);
        PlayerPrefs.SetInt("jump", jump == true ? 1 : 0);
        PlayerPrefs.SetInt("run",run == true ? 1 : 0);
        PlayerPrefs.SetInt("headshot", headShot == true ? 1 : 0);
        PlayerPrefs.SetInt("AnimNo", AnimNo);

		// Must come after the writes above, because both of the ad's routes read LoadedLevelNumber
		// to pick the next scene.
		InterstitialAdForLevelScene.instance.ShowInterstitial(0);

    }

}
