/*
 * Offers static calls to show or hide Google Mobile Ads interstitial and banner ads, each backed
 * by one instance created on first use. ShowInterstitialAd shows an interstitial that is ready, or
 * starts a load and marks a show as wanted. When the load finishes, HandleAdLoaded shows the ad
 * only if HideInterstitialAd has not cleared that mark since.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
    private static InterstitialAd s_interstitial;
    private static BannerView s_bannerView;
    private static bool needShowInterAd;
    public static bool interAdLoaded;

    private static string interstitial_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private static string bar_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    private static void InitInterstitialAD()
    {
        s_interstitial = new InterstitialAd(interstitial_ID);
        s_interstitial.AdLoaded += HandleAdLoaded;
        // The handlers are attached only here, and the instance is made once, so each handler is
        // registered once.
        s_interstitial.AdFailedToLoad += HandleAdFailedToLoad;
    }

    private static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log("HandleAdFailedToLoad  :" + e.Message);
        interAdLoaded = false;
    }

    private static void HandleAdLoaded(object sender, EventArgs e)
    {
        interAdLoaded = true;
        // If the load finishes after HideInterstitialAd, the ad stays loaded and the next
        // ShowInterstitialAd shows it straight away.
        if (needShowInterAd)
        {
            s_interstitial.Show();
        }
        Debug.Log("HandleAdLoaded  ok");
    }
    /// <summary>
    /// The InterstitialAd is made on the first call and reused, so an ad loaded earlier is shown at
    /// once.
    /// </summary>
    public static void ShowInterstitialAd()
    {
        if (s_interstitial == null) InitInterstitialAD();
        if (s_interstitial.IsLoaded())
        {
            s_interstitial.Show();
        }
        else
        {
            AdRequest request = new AdRequest.Builder().Build();
            s_interstitial.LoadAd(request);
        }
        needShowInterAd = true;

    }

    public static void HideInterstitialAd()
    {
        needShowInterAd = false;
    }



    public static void ShowBarAd()
    {
        if (s_bannerView == null)
        {
            s_bannerView = new BannerView(bar_ID, AdSize.SmartBanner, AdPosition.Top);
        }

        AdRequest request = new AdRequest.Builder().Build();
        // Each call requests a fresh banner ad, whether or not the view already existed.
        s_bannerView.LoadAd(request);
        s_bannerView.Show();
    }


    public static void HideBarAd()
    {
        if (s_bannerView != null) s_bannerView.Hide();
    }

}
