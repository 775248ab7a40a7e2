/*
 * Owns one persistent interstitial ad used when leaving the level-select screen. The first copy
 * becomes the static instance, requests an ad and survives scene loads, while later copies destroy
 * themselves. ShowInterstitial either shows the loaded ad, whose close handler later picks the
 * next scene, or requests a fresh ad and picks the scene at once. The player moves on in both
 * cases, and the scene choice depends on the LoadedLevelNumber pref.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InterstitialAdForLevelScene : MonoBehaviour
{
    private InterstitialAd interstitial;
    public static InterstitialAdForLevelScene instance;
    public int adMangerTag;
    private void Awake()
    {
        MakeSingletone();
    }
    private void MakeSingletone()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            RequestInterstitial();
            DontDestroyOnLoad(gameObject);
        }
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Create an empty ad request.
        this.interstitial.LoadAd(this.createAdRequest());
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();

    }
    public void ShowInterstitial(int tag)
    {
        adMangerTag = tag;
        // If no ad is ready, a new load is started for next time and navigation does not wait for
        // it.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {

            interstitial.LoadAd(this.createAdRequest());
            // Levels 21 and up go to the instruction scene and lower ones to loading_Screen; for
            // example, LoadedLevelNumber 21 picks instruction and 20 picks loading_Screen.
            if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
            {
                SceneManager.LoadSceneAsync("instruction");
            }
            else
            {

                SceneManager.LoadSceneAsync("loading_Screen");
            }

        }

    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Reloads right after close so the next ShowInterstitial can find an ad ready, then routes
        // with the same level rule.
        interstitial.LoadAd(this.createAdRequest());

        if (PlayerPrefs.GetInt("LoadedLevelNumber") >= 21)
        {
            SceneManager.LoadSceneAsync("instruction");
        }
        else
        {

            SceneManager.LoadSceneAsync("loading_Screen");
        }
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }
}
