using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Each method acts on the one banner made by CreateBannerView, so that call comes first.
    /// </summary>
    public interface IBannerClient
    {
        // Raised when banner view successfully loads an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an banner view fails to receive an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the user clicks on an ad.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised just before dismissing a full screen view.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the user will leave app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates an instance of banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a banner with an absolute position in SmartBanner coordinates.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Displays an instance of banner view.
        void ShowBannerView();

        // Hide an instance of banner view.
        void HideBannerView();

        // Destroy an instance of banner view.
        void DestroyBannerView();
    }
}
