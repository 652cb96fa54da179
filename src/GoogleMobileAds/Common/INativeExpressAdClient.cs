/*
 * Platform contract for a native express ad view, shaped like the banner client. The caller
 * creates it at a preset AdPosition or at x/y coordinates, passes an AdRequest to LoadAd, and
 * tracks the outcome through the load, open, close and leave events. Show, hide and destroy act on
 * the view once it has been created.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents NativeExpress AdView
    public interface INativeExpressAdClient
    {
        // Raised when an ad is loaded into the NativeExpressAd.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the NativeExpressAd.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is opening.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAd
        void CreateNativeExpressAdView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        // Creates a NativeExpressAd
        void CreateNativeExpressAdView(
            string adUnitId,
            AdSize adSize,
            int x,
            int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        /// <summary>
        /// Counterpart of HideNativeExpressAdView; makes the view visible again.
        /// </summary>
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAd.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAd.
        void DestroyNativeExpressAdView();
    }
}
