/*
 * Stand-in for the mobile ads service: nothing is fetched or shown; each call is logged. An
 * interstitial counts as loaded once LoadAd was called.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize Banner = new AdSize (320, 50);
		int width;
		int height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return width + "x" + height;
		}
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class BannerView {
		string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			Debug.Log ("Ad: banner " + adUnitId + " " + adSize + " at " + position);
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("Ad: banner " + adUnitId + " loaded");
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		/// <summary>
		/// The real LoadAd fetches the ad asynchronously and can fail; here it succeeds at once, so
		/// IsLoaded is true on the very next call.
		/// </summary>
		public void LoadAd (AdRequest request) {
			loaded = true;
			Debug.Log ("Ad: interstitial " + adUnitId + " loaded");
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Debug.Log ("Ad: interstitial " + adUnitId + " shown");
		}

		public void Destroy () {
			Debug.Log ("Ad: interstitial " + adUnitId + " destroyed");
		}
	}
}
