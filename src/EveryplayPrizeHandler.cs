/*
 * Picks a coin reward offer and pays it out. _ShowPrizePanel rolls a new offer on each call and
 * stores it in showAd and prizeAmount: either share a recorded Everyplay video for 4000, or watch
 * a Unity Ads video for 1250. Clicking starts the playback or the ad. The matching upload or
 * ad-finished callback then adds the coins, updates the money display and hides the panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class EveryplayPrizeHandler : MonoBehaviour
{

    public static EveryplayPrizeHandler instance;
    public GameObject prizePanel;

    bool shouldShowPrizePanel;

    int prizeAmount;
    public GetMoney moneyScript;

    public enum adType
    {
        NaN,
        ShareVideo,
        WatchVideo,
    }

    /// <summary>
    /// The current offer. Each reward callback pays only when the offer matches its own type.
    /// </summary>
    adType showAd;
    void Awake()
    {
        instance = this;
    }


    void OnEnable()
    {
        Everyplay.UploadDidComplete += _UploadCompleteEvent;
    }

    void OnDisable()
    {
        Everyplay.UploadDidComplete -= _UploadCompleteEvent;
    }
    /// <summary>
    /// Pays only if the current offer is ShareVideo; any completed upload counts, once an offer.
    /// </summary>
    void _UploadCompleteEvent(int videoID)
    {
        if (showAd == adType.ShareVideo)
        {
            PlayerManager.GainMoney(prizeAmount);
            moneyScript.UpdateMoney();
            prizePanel.SetActive(false);
            showAd = adType.NaN;
        }
    }

    void GameAdImpactCompleted(ShowResult videoResult)
    {
        if (showAd == adType.WatchVideo)
        {
            if (videoResult == ShowResult.Finished)
            {
                PlayerManager.GainMoney(prizeAmount);
                moneyScript.UpdateMoney();
                prizePanel.SetActive(false);
            }
        }
    }

    public static adType ShowPrizePanel()
    {
        return instance._ShowPrizePanel();
    }

    adType _ShowPrizePanel()
    {
        showAd = adType.NaN;
        shouldShowPrizePanel = false;
        // The roll is in the range 0 to 10. A value below 3.5 gives ShareVideo when recording is
        // supported. Every other value passes the <= 10 test and gives WatchVideo. For example,
        // 2.1 on a device without recording support gives WatchVideo for 1250.
        float randomPerc = UnityEngine.Random.Range(0f, 10f);

        if (randomPerc < 3.5f && Everyplay.IsRecordingSupported())
        {
            shouldShowPrizePanel = true;
            showAd = adType.ShareVideo;
            prizeAmount = 4000;
            
        }
        else if (randomPerc <= 10)
        {
            shouldShowPrizePanel = true;
            showAd = adType.WatchVideo;
            prizeAmount = 1250;
           
        }

        return showAd;
    }

    public static void ClickedPrizePanel()
    {
        instance._ClickedPrizePanel();
    }
    void _ClickedPrizePanel()
    {
        if (showAd == adType.ShareVideo)
        {
            EveryplayHandler.EveryplayPlayRecordedVideo();
        }
        else if (showAd == adType.WatchVideo)
        {
            ShowOptions options = new ShowOptions();
            options.pause = true;
            // pause asks Unity Ads to pause the game while the ad plays. GameAdImpactCompleted
            // gets the result and pays only for Finished.
            options.resultCallback = GameAdImpactCompleted;
            Advertisement.Show(null, options);
            
        }
    }

    public static int GetPrizeAmount()
    {
        return instance.prizeAmount;
    }


}
