/*
 * Drives the ad, cross-promotion and gameplay-video components by adding them with Add and Obj,
 * advancing simulated time with Player.Step, Player.Run and RunUntil, sending UI messages or
 * toggling SetActive and enabled, then reading the static flags, counters and call lists of
 * AdMobAndroid, Everyplay, Advertisement, ParseConfig and Application. Static fields keep their
 * values for the whole test process, so several tests set the ones they check before starting.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Parse;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsAndVideoTests : Scene
{
    /// <summary>
    /// After one frame the handler has an interstitial loaded; the popup shows it (count 1) and
    /// another is loaded. With the handler disabled a direct show still counts (2) but nothing is
    /// loaded afterwards.
    /// </summary>
    [Fact]
    public void InterstitialAds_ShownOnEnableAndRequestedAgainAfterEachDismissal()
    {
        AdMobAndroid.interstitialsShown = 0;
        AdMobHandler handler = Add<AdMobHandler>("Ads");
        Player.Step();
        Assert.True(AdMobAndroid.interstitialLoaded);
        Add<AdMobShowInterstOnEnable>("Popup");
        Assert.Equal(1, AdMobAndroid.interstitialsShown);
        Assert.True(AdMobAndroid.interstitialLoaded);

        handler.enabled = false;
        AdMobHandler.ShowInterstAd();
        Assert.Equal(2, AdMobAndroid.interstitialsShown);
        Assert.False(AdMobAndroid.interstitialLoaded);
    }

    /// <summary>
    /// Without an AdMobHandler nothing is shown, even with the loaded flag forced true.
    /// </summary>
    [Fact]
    public void InterstitialAds_NothingIsShownWithoutAHandler()
    {
        AdMobAndroid.interstitialsShown = 0;
        AdMobAndroid.interstitialLoaded = true;
        Add<AdMobShowInterstOnEnable>("Popup");
        Assert.Equal(0, AdMobAndroid.interstitialsShown);
    }

    /// <summary>
    /// Requesting a banner that exists refreshes it instead of making another; hiding removes it,
    /// the same request recreates it, and disabling AdmobShowBanner destroys it.
    /// </summary>
    [Fact]
    public void BannerAds_CreatedOnceRefreshedLaterAndDestroyedOnHide()
    {
        Add<AdMobHandler>("Ads");
        AdmobShowBanner banner = Add<AdmobShowBanner>("Banner");
        Player.Step();
        Add<AdMobToggleBanners>("Show", t => t.activate = true);
        Assert.True(AdMobAndroid.bannerExists && !AdMobAndroid.bannerHidden);
        AdmobShowBanner.ChangeBannerState(true);
        Assert.Equal(1, AdMobAndroid.bannerRefreshes);

        Add<AdMobToggleBannersDisable>("Hide").gameObject.SetActive(false);
        Assert.True(AdMobAndroid.bannerHidden && !AdMobAndroid.bannerExists);
        AdmobShowBanner.ChangeBannerState(true);
        Assert.True(AdMobAndroid.bannerExists);
        banner.enabled = false;
        Assert.False(AdMobAndroid.bannerExists);
    }

    static void NewSession(bool active, bool eachLoad)
    {
        typeof(CrossPromoAdManager).GetField("shownThisSession", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ParseManager.internetConnected = false;
        ParseConfig.values["PromoBig_Active"] = active;
        ParseConfig.values["PromoBig_ShowEachLoad"] = eachLoad;
        ParseConfig.values["PromoBig_ImageAndroid"] = new ParseFile("promo.png", new Uri(Path.Combine(AppContext.BaseDirectory, "placeholder.png")));
        ParseConfig.values["PromoBig_GooglePlayLink"] = "market://details?id=promo";
        Add<ParseManager>("Parse");
    }

    /// <summary>
    /// Contents start inactive, so activeSelf turning true marks the promo as shown.
    /// </summary>
    static CrossPromoAdManager Promo()
    {
        return Add<CrossPromoAdManager>("Promo", p =>
        {
            p.contents = Obj("Contents");
            p.contents.SetActive(false);
            p.promoImage = Obj("Image").AddComponent<SpriteRenderer>();
        });
    }

    [Fact]
    public void CrossPromotion_ShownOnceASessionAfterTheScreenAndConfigAndRememberedPerImage()
    {
        // With the promo inactive nothing shows, before or 2.1 s after the tournament screen
        // loads, and the manager still exists.
        FBTournamentManager.tournamentScreenLoaded = false;
        NewSession(false, false);
        CrossPromoAdManager inactive = Promo();
        Player.Run(3f);
        RunUntil(() => ParseManager.internetConnected);
        Assert.False(inactive.contents.activeSelf);
        FBTournamentManager.tournamentScreenLoaded = true;
        Player.Run(2.1f);
        Assert.True(inactive && !inactive.contents.activeSelf);

        // The active promo shows with the downloaded 100 px image; a second manager in the same
        // session stays hidden.
        NewSession(true, false);
        CrossPromoAdManager promo = Promo();
        RunUntil(() => promo.contents.activeSelf);
        Assert.Equal(100, promo.promoImage.sprite.texture.height);
        CrossPromoAdManager again = Promo();
        Player.Run(2.1f);
        Assert.False(again.contents.activeSelf);

        // The same image again removes the manager unshown; ShowEachLoad shows it regardless.
        NewSession(true, false);
        CrossPromoAdManager seen = Promo();
        RunUntil(() => seen == null);
        NewSession(true, true);
        CrossPromoAdManager eachLoad = Promo();
        RunUntil(() => eachLoad.contents.activeSelf);
    }

    /// <summary>
    /// The link opens its address, hides itself and shows the menu; dismiss shows the menu and
    /// hides the promo; close destroys the promo, checked after one more frame.
    /// </summary>
    [Fact]
    public void CrossPromotion_LinksOpenTheirAddressesAndCloseThePromo()
    {
        GameObject menu = Obj("Menu");
        GameObject footer = Obj("Footer");
        GameObject promo = Obj("Promo");
        menu.SetActive(false);
        CrossPromoAdLink link = Add<CrossPromoAdLink>("Link", l =>
        {
            l.crossPromoAdress = "market://details?id=other";
            l.MenuPanel = menu;
            l.FooterPanel = footer;
        });
        link.gameObject.SendMessage("OnMouseDown");
        Assert.False(link.gameObject.activeSelf);
        Assert.True(menu.activeSelf);
        menu.SetActive(false);
        Add<CrossPromoAdDismissLink>("Dismiss", d =>
        {
            d.PromoPanel = promo;
            d.MenuPanel = menu;
            d.FooterPanel = footer;
        }).gameObject.SendMessage("OnClick");
        Assert.True(menu.activeSelf && !promo.activeSelf);
        Add<CrossPromoCloseButton>("Close", c => c.crossPromoParent = promo).gameObject.SendMessage("OnClick");
        Player.Step();
        Assert.True(promo == null);

        ParseManager.PromoBig_GooglePlayLink = "market://details?id=promo";
        Add<PromoButton>("Store").gameObject.SendMessage("OnClick");
        // openedURLs keeps every opened address in order.
        Assert.Equal(new[] { link.crossPromoAdress, ParseManager.PromoBig_GooglePlayLink }, Application.openedURLs);
    }

    [Fact]
    public void GameplayVideo_RecordsWhileEnabledAndTheButtonPlaysTheRecording()
    {
        Everyplay.calls.Clear();
        Add<EveryplayHandler>("Everyplay");
        GameObject button = Add<EveryplayButton>("Button").gameObject;
        button.SendMessage("OnClick");
        Add<EveryplayRecordingHandler>("Race").gameObject.SetActive(false);
        button.SendMessage("OnClick");
        // Initialize comes from adding the handler, Show from the first click, Start and
        // StopRecording from enabling then deactivating the race, PlayLastRecording from the
        // second click.
        Assert.Equal(new[] { "Initialize", "Show", "StartRecording", "StopRecording", "PlayLastRecording" }, Everyplay.calls);
    }

    /// <summary>
    /// The prize handler pays into GetMoney, whose label shows the total, and shares one clickable
    /// panel with the offer.
    /// </summary>
    EveryplayPrizePanel Offer()
    {
        Add<EveryplayHandler>("Everyplay");
        GetMoney money = Add<GetMoney>("Money", m => m.moneyLabel = Obj("Label").AddComponent<TextMesh>());
        GameObject panel = Obj("Panel");
        panel.AddComponent<EveryplayPrizePanelClick>();
        Add<EveryplayPrizeHandler>("Prize", p =>
        {
            p.prizePanel = panel;
            p.moneyScript = money;
        });
        return Add<EveryplayPrizePanel>("Offer", o =>
        {
            o.panel = panel;
            o.prizeAmountText = Obj("Amount").AddComponent<GUIText>();
            o.prizeTypeText = Obj("Type").AddComponent<GUIText>();
        });
    }

    [Fact]
    public void VideoReward_ShareOfferPaysOnlyOnACompletedUpload()
    {
        Everyplay.recordingSupported = true;
        Application.systemLanguage = SystemLanguage.English;
        // The share offer of 4000 is expected when this Random.Range(0f, 10f) draw is under 3.5
        // and recording is supported.
        SeedFor(() => UnityEngine.Random.Range(0f, 10f) < 3.5f);
        EveryplayPrizePanel offer = Offer();
        Assert.True(offer.panel.activeSelf);
        Assert.Equal("4000", offer.prizeAmountText.text);
        Assert.Equal("Share & Win", offer.prizeTypeText.text);

        // The click only opens the share screen; two completed uploads pay 4000 once, update the
        // label and hide the panel.
        offer.panel.SendMessage("OnMouseDown");
        Assert.Equal("Show", Everyplay.calls.Last());
        Assert.Equal(0, PlayerManager.GetMoney());
        Everyplay.CompleteUpload(7);
        Everyplay.CompleteUpload(8);
        Assert.Equal(4000, PlayerManager.GetMoney());
        Assert.Equal("4000", ((GetMoney)UnityEngine.Object.FindObjectOfType(typeof(GetMoney))).moneyLabel.text);
        Assert.False(offer.panel.activeSelf);
    }

    [Fact]
    public void VideoReward_WatchOfferPaysOnlyForAFinishedAdAndHidesWithoutOne()
    {
        Everyplay.recordingSupported = false;
        Application.systemLanguage = SystemLanguage.Turkish;
        EveryplayPrizePanel offer = Offer();
        Assert.Equal("1250", offer.prizeAmountText.text);
        Assert.Equal("İzle Ve Kazan", offer.prizeTypeText.text);

        // A skipped ad and an upload pay nothing for a watch offer; only a finished ad pays 1250.
        Advertisement.result = ShowResult.Skipped;
        offer.panel.SendMessage("OnMouseDown");
        Everyplay.CompleteUpload(7);
        Assert.Equal(0, PlayerManager.GetMoney());
        Advertisement.result = ShowResult.Finished;
        offer.panel.SendMessage("OnMouseDown");
        Assert.Equal(1250, PlayerManager.GetMoney());

        // Re-enabling while no ad is ready hides the panel, and it stays hidden once ads are ready
        // again.
        Advertisement.ready = false;
        offer.gameObject.SetActive(false);
        offer.gameObject.SetActive(true);
        Advertisement.ready = true;
        Assert.False(offer.panel.activeSelf);
    }
}
