/*
 * Shows an AdMob banner through the Google Mobile Ads SDK. Start initializes the SDK and then
 * requests a standard banner at the bottom of the screen. The event handlers only log.
 * DestroyBanner removes the banner and needs Start to have created bannerView first. Static
 * Instance is set in Awake, so the most recently awakened object is the one returned.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileBannerScript : MonoBehaviour
{
    private static GoogleMobileBannerScript instance;
    public static GoogleMobileBannerScript Instance
    {
        get { return instance; }
    }

    BannerView bannerView;
    private void Awake()
    {
        instance = this;
    }
    public void Start()
    {
        string appId = "YOUR_ADMOB_APP_ID";
        // The SDK is initialized before the banner request that follows.
        MobileAds.Initialize(appId);

        RequestBanner();

        Debug.LogError("加载banner");
    }

    private void RequestBanner()
    {
        string ID = "YOUR_ADMOB_BANNER_UNIT_ID";
        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(ID, AdSize.Banner, AdPosition.Bottom);
        // Register for ad events.
        bannerView.OnAdLoaded += HandleOnAdLoaded;
        // Handlers are attached before LoadAd, so a load result that comes back quickly is still
        // received.
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        bannerView.OnAdOpening += HandleOnAdOpened;
        bannerView.OnAdClosed += HandleOnAdClosed;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
        // Loading runs asynchronously; the result arrives through OnAdLoaded or OnAdFailedToLoad.
        bannerView.LoadAd(request);
    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's reason for the failed load.
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        print("HandleAdLeavingApplication event received");
    }

    public void DestroyBanner()
    {
        // Throws if called before Start, because bannerView is still null.
        bannerView.Destroy();
    }
}
