// Stand-in for the AdMob Android ad plug-in (namespace Prime31): shows no ads, only keeps and logs
// their state where a host can read it. An interstitial loads at once when there is a connection,
// and a shown one is closed at once.
using System;
using UnityEngine;

namespace Prime31
{
    public enum AdMobAdPlacement { TopCenter, BottomCenter }

    public enum AdMobAndroidAd { smartBanner }

    public static class AdMobAndroidManager
    {
        public static event Action interstitialReceivedAdEvent;
        public static event Action<string> interstitialFailedToReceiveAdEvent;
        public static event Action interstitialDismissingScreenEvent;

        internal static void Received()
        {
            if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
        }

        internal static void Failed(string error)
        {
            if (interstitialFailedToReceiveAdEvent != null) interstitialFailedToReceiveAdEvent(error);
        }

        internal static void Dismissing()
        {
            if (interstitialDismissingScreenEvent != null) interstitialDismissingScreenEvent();
        }
    }

    public static class AdMobAndroid
    {
        public static bool interstitialLoaded;
        public static int interstitialsShown;
        public static bool bannerExists;
        public static bool bannerHidden;
        public static int bannerRefreshes;

        public static void requestInterstital(string adUnitId)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                AdMobAndroidManager.Failed("no connection");
                return;
            }
            interstitialLoaded = true;
            AdMobAndroidManager.Received();
        }

        public static void displayInterstital()
        {
            if (!interstitialLoaded)
            {
                return;
            }
            interstitialLoaded = false;
            interstitialsShown++;
            Debug.Log("AdMob interstitial shown and closed");
            AdMobAndroidManager.Dismissing();
        }

        /// <summary>
        /// All three arguments are ignored here. The stub only flags a banner as present and
        /// visible and resets the refresh count, where the plug-in would request and place an ad.
        /// </summary>
        public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
        {
            bannerExists = true;
            bannerHidden = false;
            bannerRefreshes = 0;
        }

        public static void hideBanner(bool shouldHide)
        {
            bannerHidden = shouldHide;
        }

        public static void refreshAd()
        {
            bannerRefreshes++;
        }

        public static void destroyBanner()
        {
            bannerExists = false;
        }
    }
}
