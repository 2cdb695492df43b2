// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network; LoadAd raises OnAdLoaded at once,
// Show raises OnAdOpening then OnAdClosed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string AppId { get; private set; }

        public static void Initialize(string appId)
        {
            AppId = appId;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public string AdUnitId { get; private set; }

        protected bool loaded;

        protected Ad(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        /// <summary>
        /// Loading never fails here, so OnAdFailedToLoad is never raised; the real SDK requests
        /// over the network and raises it on failure.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }

        protected void Open()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        /// <summary>
        /// Size and position are ignored, and no banner is ever displayed.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId)
        {
        }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base(adUnitId)
        {
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // A shown interstitial is used up; the caller loads a new one.
        public void Show()
        {
            loaded = false;
            // This opens even when nothing is loaded, unlike the real SDK, which does not show an
            // interstitial that has not loaded.
            Open();
        }
    }
}
