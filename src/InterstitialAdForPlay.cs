/*
 * Keeps one persistent interstitial shown on the way from the main menu to level_Screen. The first
 * copy becomes the static instance, requests an ad and survives scene loads, while later copies
 * destroy themselves. ShowInterstitial shows a ready ad and lets the close handler load
 * level_Screen. With no ad ready, it requests one and loads level_Screen immediately, so both
 * paths end in the same scene.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InterstitialAdForPlay : MonoBehaviour
{
    private InterstitialAd interstitial;
    public static InterstitialAdForPlay instance;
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

        // The first request is made as soon as the singleton exists, so an ad may be ready by the
        // first Play press.
        this.interstitial.LoadAd(this.createAdRequest());
    }


    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }


    public void ShowInterstitial(int tag)
    {
        adMangerTag = tag;
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
             interstitial.LoadAd(this.createAdRequest());

            

            // Loading the scene here keeps the menu from stalling when no ad is available.
            SceneManager.LoadSceneAsync("level_Screen");
           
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
        // Requests the next ad before leaving, since this object survives the scene change.
        interstitial.LoadAd(this.createAdRequest());
        SceneManager.LoadSceneAsync("level_Screen");
      
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {

    }
}
