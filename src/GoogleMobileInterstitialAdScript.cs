/*
 * Keeps one interstitial ad ready. Start makes the first request. ShowInterstitialAd shows the ad
 * only if it has finished loading, and calls made before that do nothing. When the ad is closed,
 * HandleOnAdClosed requests a new one. A failed load is only logged, so the only request after
 * Start comes from closing an ad. Static Instance is set in Awake.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileInterstitialAdScript : MonoBehaviour
{
    private static GoogleMobileInterstitialAdScript instance;
    public static GoogleMobileInterstitialAdScript Instance
    {
        get { return instance; }
    }

    private InterstitialAd interstitial;
    // Use this for initialization
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        string ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        // Each request builds a new ad object; a shown interstitial cannot be shown again, so the
        // old one is destroyed.
        if (interstitial != null)
            interstitial.Destroy();
        // The handlers below are attached to each new ad object, since the old object and its
        // subscriptions were destroyed above.
        interstitial = new InterstitialAd(ID);
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
        // Requesting again here builds a new ad object, so the next ShowInterstitialAd has
        // something to load and show.
        RequestInterstitial();
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
    }

    public void ShowInterstitialAd()
    {
        // interstitial is null until Start runs, so calling this earlier throws.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
