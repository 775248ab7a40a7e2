using System;
using GoogleMobileAds.Api;
using UnityEngine;
/// <summary>
/// Persistent interstitial that never changes scene itself, so the caller decides what happens
/// after it.
/// </summary>
public class InterstitialAdForNextLevel : MonoBehaviour
{

    private InterstitialAd interstitial;
    public static InterstitialAdForNextLevel instance;
    public  int adManagerTag;
    private void Awake()
    {
        Debug.Log("Awake Call");

        MakeSingletone();

    }
    /// <summary>
    /// Later copies destroy themselves so only one ad object loads and listens.
    /// </summary>
    void MakeSingletone()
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


     /// <summary>
     /// Shows the ad if it is ready. Otherwise it only starts a fresh load and returns, so nothing
     /// appears on this call.
     /// </summary>
     public void ShowInterstitial(int tag)
    {
        adManagerTag = tag;
        if (interstitial.IsLoaded())
        {
            interstitial.Show();


        }
        else
        {


            interstitial.LoadAd(this.createAdRequest());
            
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
       
        
        // Reload after closing so the next ShowInterstitial can find a loaded ad.
        interstitial.LoadAd(this.createAdRequest());


    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    
    }
}
