/*
 * Platform contract for a full-screen interstitial ad. The caller creates it for an ad unit, loads
 * it, shows it once IsLoaded reports true, and follows its life cycle through the events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface IInterstitialClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad fails to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is shown
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad was closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Binds the client to an ad unit id; this comes before LoadAd.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Gets a bool indicating whether the ad has loaded.
        bool IsLoaded();

        // Displays the interstitial.
        void ShowInterstitial();

        /// <summary>
        /// Releases the interstitial when it is no longer needed.
        /// </summary>
        void DestroyInterstitial();
    }
}
