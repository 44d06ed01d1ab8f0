// Stand-in for the Google Mobile Ads plug-in: no ad network here. A load is answered, loaded, on the
// next frame; each ad shown or hidden is logged, and an interstitial shown must load again.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public enum AdSize { SmartBanner }

	public enum AdPosition { Top }

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public bool IsLoaded() => loaded;

		public void LoadAd(AdRequest request) => Engine.At(0, () => { loaded = true; AdLoaded?.Invoke(this, EventArgs.Empty); });

		public void Show()
		{
			if (loaded) Debug.Log("Ads: interstitial " + adUnitId + " shown");
			loaded = false;
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) { }

		public void Show() => Debug.Log("Ads: banner " + adUnitId + " shown at " + position);

		public void Hide() => Debug.Log("Ads: banner " + adUnitId + " hidden");
	}
}
