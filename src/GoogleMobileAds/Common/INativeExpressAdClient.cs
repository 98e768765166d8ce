using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side native express operations that mirror the banner client: create with ad unit,
    /// size and position, then load, show, hide or destroy.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        #region NativeExpress callback events

        // These callbacks are repeated for each of the callback events defined in the
        // NativeExpressAdView. Please refer to BannerView for the callback
        // event descriptions.
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion
        // Creates a NativeExpressAdView.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
