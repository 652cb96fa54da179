/*
 * Platform contract for a banner view. The caller creates the view, placed either by a preset
 * AdPosition or by x/y coordinates, then calls LoadAd and follows the outcome through the events;
 * showing, hiding and destroying all act on that same view.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface IBannerClient
    {
        // Raised when an ad is loaded into the banner view.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load into the banner view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        /// <summary>
        /// Makes the view visible again after HideBannerView.
        /// </summary>
        void ShowBannerView();

        // Hides the banner view.
        void HideBannerView();

        void DestroyBannerView();
    }
}
