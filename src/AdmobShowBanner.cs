/*
 * Shows, refreshes or removes one AdMob banner at the placement set in the inspector, driven by
 * static ChangeBannerState calls. The showingBanner flag decides two things: whether a show
 * request creates a new banner or refreshes the current one, and whether a hide request has a
 * banner to hide and destroy. The ad flag is read again from AdMobHandler on every call.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class AdmobShowBanner : MonoBehaviour
{

    public static AdmobShowBanner instance;
    public AdMobAdPlacement adPlacement;
    bool showingBanner;
    bool shouldShowAds;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // AdMobHandler.ShouldShowAds reads its instance without a check, so AdMobHandler's Start
        // must run before this one.
        shouldShowAds = AdMobHandler.ShouldShowAds();
    }

    public static void ChangeBannerState(bool showAd)
    {
        if (instance)
        {
            instance._ChangeBannerState(showAd);
        }
    }
    void _ChangeBannerState(bool showAd)
    {
        shouldShowAds = AdMobHandler.ShouldShowAds();

        if (shouldShowAds)
        {
            if (showAd)
            {
                if (showingBanner)
                {
                    AdMobAndroid.refreshAd();
                }
                else
                {
                    StartCoroutine(_RequestAd());
                }
                // Set in both cases, so a second show request refreshes the existing banner
                // instead of creating another one.
                showingBanner = true;
            }
            else
            {
                if (showingBanner)
                {
                    showingBanner = false;
                    // The banner is hidden and then destroyed, so the next show request goes
                    // through _RequestAd and creates a new one.
                    AdMobAndroid.hideBanner(true);
                    AdMobAndroid.destroyBanner();
                }
            }
        }
    }


    IEnumerator _RequestAd()
    {
        if (shouldShowAds)
        {
            AdMobAndroid.createBanner("ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, adPlacement);
            AdMobAndroid.hideBanner(false);
        }
        yield return 1;
    }


    void OnDisable()
    {
        if (shouldShowAds)
        {
            if (showingBanner)
            {
                _ChangeBannerState(false);
                showingBanner = false;
            }
        }
    }


}
