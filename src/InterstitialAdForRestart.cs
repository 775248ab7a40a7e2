/*
 * Keeps one persistent interstitial placed in front of loading the play scene. The first copy
 * becomes the static instance, requests an ad and survives scene loads, while later copies destroy
 * themselves. ShowInterstitial shows a ready ad and leaves the scene change to the close handler.
 * With no ad ready, it requests one and loads play at once, so either path reaches the same scene.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InterstitialAdForRestart : MonoBehaviour
{
    private InterstitialAd interstitial;
    public static InterstitialAdForRestart instance;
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
        // IsLoaded decides who loads the scene: the close handler after a shown ad, or this method
        // directly when nothing is ready.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
             // The new request runs while play loads, and because this object is kept across
             // loads, its result is available for the next call.
             interstitial.LoadAd(this.createAdRequest());

           
            SceneManager.LoadSceneAsync("play");
            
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
        // Reloading before the scene change keeps an ad queued for the following restart.
        interstitial.LoadAd(this.createAdRequest());
        SceneManager.LoadSceneAsync("play");
        
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
       
    }

}
