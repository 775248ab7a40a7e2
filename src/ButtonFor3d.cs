/*
 * Drives 3D menu buttons that react to touch messages by tinting their material and dispatching on
 * the GameObject's name. A press on any button except share plays the press and settings-return
 * animations, then runs ButtonMethods 1.9 seconds later, which starts play or opens the exit
 * panel. Play goes through a rate-us counter kept in PlayerPrefs and ends either in the rate
 * dialog or in InterstitialAdForPlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonFor3d : MonoBehaviour
{
    public Color defaultColor;
    public Color selectColor;
    Material mat;
    public GameObject rateUsDialog;
    void Start()
    {
        mat = GetComponent<Renderer>().material;
    }
    public void ShareGame()
    {
        string gameName = "Are You best at hunting! Try it Now!";

        string gameLink = "https://play.google.com/store/apps/details?id=com.obvavik.birdhunting3darcherybirdshoot";
        if (!Application.isEditor)
        {

            // Outside the editor, the current Unity activity is passed to the Android share
            // plugin's static ShareLink method along with the message and link.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass javaClass = new AndroidJavaClass("com.share.unityplugin.ShareGame");

            javaClass.CallStatic("ShareLink", jo, gameName, gameLink);
        }

    }

    void OnTouchDown()
    {
        if (name != "share")
        {

            mat.color = selectColor;
            transform.root.GetComponent<Animator>().Play("main_menu_butten_press");
            musicController.instance.button_click();
            menuController.instance.setting.GetComponent<Animator>().enabled = true;
            menuController.instance.setting.GetComponent<Animator>().Play("setting_btn_return");
            Invoke("ButtonMethods", 1.9f);
        }
        else
        {
            Debug.Log("Share Call");
            ShareGame();
        }
    }


    public void Playbtn_click()
    {

        if (!PlayerPrefs.HasKey("IsRateUs"))
        {
            PlayerPrefs.SetInt("IsRateUs", 3);
            InterstitialAdForPlay.instance.ShowInterstitial(0);
            return;
        }

        // Worked counts: the first play stores 3, the next plays store 2 and then 1, and the play
        // after that finds rateIndex 0, resets to 3 and offers the dialog. The dialog therefore
        // comes on the 4th, 7th and 10th play, and so on.
        int rateIndex = PlayerPrefs.GetInt("IsRateUs") - 1;
        Debug.Log("Rate Index : " + PlayerPrefs.GetInt("IsRateUs"));
        if (rateIndex == 0)
        {
            PlayerPrefs.SetInt("IsRateUs", 3);
            // In this code the Rate key is set only by RateUsfromDialog, after which these plays
            // show the ad instead of the dialog.
            if (!PlayerPrefs.HasKey("Rate"))
            {

                OpenRateUsDialog();
            }
            else
            {
                InterstitialAdForPlay.instance.ShowInterstitial(0);
            }
        }
        else
        {
            PlayerPrefs.SetInt("IsRateUs", rateIndex);
            InterstitialAdForPlay.instance.ShowInterstitial(0);
        }
    }

    public void RateUsfromDialog()
    {
        menuController.instance.isRatePanelOpen = false;
        rateUsDialog.SetActive(false);
        PlayerPrefs.SetInt("Rate", 1);
        Application.OpenURL("market://details?id=com.obvavik.birdhunting3darcherybirdshoot");
        // Accepting loads level_Screen directly, skipping the interstitial that the other paths
        // use to reach it.
        SceneManager.LoadSceneAsync("level_Screen");
    }

    public void CloseRateUsDialog()
    {
        menuController.instance.isRatePanelOpen = false;
        rateUsDialog.SetActive(false);
        InterstitialAdForPlay.instance.ShowInterstitial(0);
    }
    public void OpenRateUsDialog()
    {
        menuController.instance.isRatePanelOpen = true;
        rateUsDialog.SetActive(true);
    }

    void OnTouchUp()
    {
        if (name != "share")
        {
            mat.color = defaultColor;

        }
    }
    void OnTouchStay()
    {
        if (name != "share")
        {
            mat.color = selectColor;


        }
    }
    void OnTouchExit()
    {
        if (name != "share")
        {
            mat.color = defaultColor;

        }
    }


    public void ButtonMethods()
    {
        if (name == "play")
        {

            Playbtn_click();

        }
        else if (name == "share")
        {


        }
        else if (name == "exit")
        {
            menuController.instance.exit_panel.SetActive(true);
            menuController.instance.blur_panel_controll();

        }
    }
}
