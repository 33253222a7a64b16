/*
 * Keeps an AdMob interstitial ad loaded through the Prime31 Android plugin and shows it when
 * asked. Start stores the instance, saves the ad flag to PlayerPrefs and requests the first
 * interstitial. OnEnable and OnDisable attach and detach the plugin's received, failed and
 * dismissed events. Each dismissal requests the next ad, so one is loading for the following
 * ShowInterstAd call. Other scripts reach this class only through its static methods, which go
 * through the instance set in Start.
 */
using UnityEngine;
using Prime31;

public class AdMobHandler : MonoBehaviour
{

    /// <summary>
    /// Set in Start. ShowInterstAd and UpdateShouldShowAds do nothing while it is null.
    /// </summary>
    public static AdMobHandler	instance;

    private bool isIntersReady;
    private const int OPEN_COUNT = 1;
    private bool shouldShowAds = true;
    private string isFirstStartAfterUpdateString = "isFirstStartAfterUpdate";
    private string shouldShowAdsString = "ShouldShowAds";

    void  Start()
    {
        instance = this;

        shouldShowAds = true;
        PlayerPrefs.SetInt(shouldShowAdsString, 1);
        if (shouldShowAds)
        {
            isIntersReady = false;
            _RequestAd();
        }
    }
    void _RequestAd()
    {
        if (shouldShowAds)
        {
            AdMobAndroid.requestInterstital("ADMOB_INTERSTITIAL_UNIT_ID");
        }
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so these handlers are attached before Start sends the
        // first request.
        if (shouldShowAds)
        {
            isIntersReady = false;
            AdMobAndroidManager.interstitialReceivedAdEvent += interstitialDidReceiveAdEvent;
            AdMobAndroidManager.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
            AdMobAndroidManager.interstitialDismissingScreenEvent += dismissedInterstAdEvent;
        }
    }
    void OnDisable()
    {
        if (shouldShowAds)
        {
            isIntersReady = false;
            AdMobAndroidManager.interstitialReceivedAdEvent -= interstitialDidReceiveAdEvent;
            AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
            AdMobAndroidManager.interstitialDismissingScreenEvent -= dismissedInterstAdEvent;
        }
    }


    // Event handlers
    void interstitialDidReceiveAdEvent()
    {
        isIntersReady = true;
    }

    void interstitialFailedToReceiveAdEvent(string error)
    {
        isIntersReady = false;
    }
    void dismissedInterstAdEvent()
    {
        if (shouldShowAds)
        {
            // Requesting again after every dismissal keeps a new interstitial loading; without
            // this call, nothing would be requested after the first ad is shown.
            _RequestAd();
        }
    }


    public static void ShowInterstAd()
    {
        if (instance)
        {
            instance._ShowInterstAd();
        }
    }
    void _ShowInterstAd()
    {
        if (shouldShowAds)
        {
            AdMobAndroid.displayInterstital();
        }
    }

    public static bool ShouldShowAds()
    {
        // Reads instance without a null check, so it needs an AdMobHandler whose Start has already
        // run.
        return instance.shouldShowAds;
    }
    public static void UpdateShouldShowAds()
    {
        if (instance)
        {
            instance._UpdateShouldShowAds();
        }
    }


    void _UpdateShouldShowAds()
    {
        shouldShowAds = true;
        PlayerPrefs.SetInt(shouldShowAdsString, 1);
    }

}
