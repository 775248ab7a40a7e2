/*
 * Keeps one bottom-anchored smart banner alive across scene loads. The first copy to wake builds
 * the BannerView, hooks its events and requests an ad, then persists through DontDestroyOnLoad.
 * Any later copy asks the surviving instance to show the banner again and then destroys itself. A
 * banner is shown whenever a load succeeds, and exceptions from Show are swallowed.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class BannerAdScript : MonoBehaviour
{
    private BannerView bannerView;
    public static BannerAdScript instance;
    private void Awake()
    {
        MakeSingletone();
    }
    private void MakeSingletone()
    {
        if (instance != null)
        {
            // A duplicate re-shows the existing banner before removing itself, so a scene that
            // contains this object brings the banner back without a second request.
            instance.ShowBanner();
            Destroy(gameObject);
        }
        else
        {
            RequestBanner();
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    private void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdLoaded += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // LoadAd runs after the handlers are attached, so even a quick load reaches
        // HandleAdLoaded.
        this.bannerView.LoadAd(this.createAdRequest());

        
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();

    }
    public void ShowBanner()
    {
        // Any exception from Show is caught and discarded, so callers never see a failure.
        try
        {
            bannerView.Show();
        }
        catch (System.Exception)
        {


        }
    }
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        try
        {
            bannerView.Show();
        }
        catch (System.Exception)
        {


        }
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }
}
