/*
 * Checks screen-dependent layout, navigation buttons, scene helpers, the PlayerPrefsX array
 * helpers, link buttons and the tweet cache by setting Screen, Application and PlayerPrefs values,
 * adding components, advancing simulated time through Player and reading back transforms, activity
 * flags, logged text and stored values. LayoutFor is the shared setup of the device tests: it sets
 * the screen size before adding the camera, the device handler and a sprite whose transform
 * reveals which layout was chosen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EngineJobTests : Scene
{
    /// <summary>
    /// The sprite gets scale 2 and x 1 for the iPad layout and x −1 otherwise.
    /// </summary>
    static bool LayoutFor(int width, int height, out SpriteScalerByDeviceChange sprite)
    {
        Screen.width = width;
        Screen.height = height;
        Add<Camera>("Camera");
        Add<DeviceGenerationHandler>("Device");
        sprite = Add<SpriteScalerByDeviceChange>("Sprite", s =>
        {
            s.iPadScale = new Vector3(2, 2, 2);
            s.iPadPos = new Vector3(1, 0, 0);
            s.iPhonePos = new Vector3(-1, 0, 0);
        });
        return DeviceGenerationHandler.IsIPAD();
    }

    [Fact]
    public void DeviceLayout_FourByThreeScreenTakesTheIpadLayout()
    {
        SpriteScalerByDeviceChange sprite;
        // 1024x768 (aspect 1.333) is an iPad and stores isipad 1; 1280x720 (1.778) stores 0, keeps
        // scale 1 and puts x at −1.
        Assert.True(LayoutFor(1024, 768, out sprite));
        Assert.Equal(1, PlayerPrefs.GetInt("isipad"));
        Assert.Equal(2f, sprite.transform.localScale.x);
        Assert.Equal(1f, sprite.transform.localPosition.x);

        Player.Reset();
        Assert.False(LayoutFor(1280, 720, out sprite));
        Assert.Equal(0, PlayerPrefs.GetInt("isipad"));
        Assert.Equal(1f, sprite.transform.localScale.x);
        Assert.Equal(-1f, sprite.transform.localPosition.x);
        Application.platform = RuntimePlatform.IPhonePlayer;
        // On iPhone, ActiveOnIOS false switches the object off as soon as it is added.
        Assert.False(Add<ToggleByPlatform>("AndroidOnly", t => t.ActiveOnIOS = false).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1299, false)]
    [InlineData(1301, true)]
    [InlineData(1389, true)]
    [InlineData(1391, false)]
    public void DeviceLayout_AspectBoundsAreInclusiveAfterTruncation(int width, bool ipad)
    {
        SpriteScalerByDeviceChange sprite;
        // Over a height of 1000 these give aspects 1.299, 1.301, 1.389 and 1.391; only the two
        // inside 1.3 to 1.39 count as an iPad.
        Assert.Equal(ipad, LayoutFor(width, 1000, out sprite));
    }

    [Theory]
    [InlineData(1.6f, 2.4f)]
    [InlineData(1.2f, 2f)]
    public void DeviceLayout_RadioPanelOnAnIpadScalesUpToItsBaseAspectButNeverDown(float baseAspectRatio, float scale)
    {
        SpriteScalerByDeviceChange sprite;
        // At aspect 1.333 the scale of 2 is multiplied by base over screen aspect only when that
        // exceeds 1: 1.6 / 1.333 = 1.2 gives 2.4, while 1.2 / 1.333 = 0.9 leaves 2.
        LayoutFor(1024, 768, out sprite);
        RadioFrontPanelChanger radio = Add<RadioFrontPanelChanger>("Radio", r =>
        {
            r.iPadScale = new Vector3(2, 2, 2);
            r.scaleUp = r.gameObject.AddComponent<SpriteSizeChangerByHorizontalScaleScaleUp>();
            r.scaleUp.enabled = false;
            r.scaleUp.baseAspectRatio = baseAspectRatio;
        });
        Player.Step();
        Assert.Equal(scale, radio.transform.localScale.x, 4);
    }

    [Theory]
    [InlineData(1920, 1080)]
    [InlineData(1080, 1920)]
    public void DeviceLayout_PositionShiftsByTheExtraAspectEitherWayRound(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        TargetDevicePositionChanger changer = Add<TargetDevicePositionChanger>("Panel", c =>
        {
            c.positionShift = new Vector3(3, 0, 0);
            c.baseAspectRatio = 1.5f;
            c.transform.localPosition = new Vector3(1, 0, 0);
        });
        Player.Step();
        // Long side over short side gives 1.778 either way round, so x = 1 + 3 × (1.778 − 1.5) ≈
        // 1.833.
        Assert.Equal(1f + 3f * (1920f / 1080f - 1.5f), changer.transform.localPosition.x, 4);
    }

    [Fact]
    public void NavigationButtons_BackAndCloseSwitchPanels()
    {
        GameObject menu = Obj("Menu");
        GameObject garage = Obj("Garage");
        GameObject both = Obj("Both");
        BackButton back = Add<BackButton>("Back", b =>
        {
            b.activate = new[] { menu, both };
            b.deactivate = new[] { garage, both };
        });
        menu.SetActive(false);
        // The object in both lists ends active, so activation wins over deactivation.
        back.gameObject.SendMessage("OnClick");
        Assert.True(menu.activeSelf);
        Assert.False(garage.activeSelf);
        Assert.True(both.activeSelf);

        ClosePopUp close = Add<ClosePopUp>("Close", c => c.popup = menu.transform);
        close.gameObject.SendMessage("OnClick");
        Assert.False(menu.activeSelf);
    }

    [Fact]
    public void NavigationButtons_TriggerActsOnReleaseAndIgnoresPressesRightAfterEnabling()
    {
        Sprite normal = new Sprite();
        Sprite pressed = new Sprite();
        GameObject target = Obj("Target");
        target.SetActive(false);
        GameObject button = Obj("Button");
        button.SetActive(false);
        button.AddComponent<SpriteRenderer>().sprite = normal;
        ButtonTriggerScript trigger = button.AddComponent<ButtonTriggerScript>();
        trigger.TriggerObject = target;
        trigger.onPressTexture = pressed;
        trigger.shouldDelayTrigger = true;
        button.SetActive(true);

        // A release right after enabling is ignored; after 1.1 s the press swaps the sprite and
        // the release restores it and activates the target.
        button.SendMessage("OnPress", false);
        Assert.False(target.activeSelf);
        Player.Run(1.1f);

        button.SendMessage("OnPress", true);
        Assert.Same(pressed, trigger.sRenderer.sprite);
        Assert.False(target.activeSelf);
        button.SendMessage("OnPress", false);
        Assert.Same(normal, trigger.sRenderer.sprite);
        Assert.True(target.activeSelf);
    }

    [Fact]
    public void NavigationButtons_TweenSlidesInAfterItsStaggeredDelay()
    {
        Button_Tween tween = Add<Button_Tween>("Button", b =>
        {
            b.order = 2;
            b.transform.localPosition = new Vector3(10, 1, 0);
        });
        // Order 2 starts 5 units short of x 10, holds at 0.3 s, is partway at 0.7 s and rests at
        // 10 by 1.0 s, when the iTween has removed itself.
        Assert.Equal(5f, tween.transform.localPosition.x);
        Player.Run(0.3f);
        Assert.Equal(5f, tween.transform.localPosition.x);
        Player.Run(0.4f);
        Assert.InRange(tween.transform.localPosition.x, 5.1f, 9.9f);
        Player.Run(0.3f);
        Assert.Equal(10f, tween.transform.localPosition.x);
        Assert.Null(tween.GetComponent<iTween>());
    }

    [Fact]
    public void NavigationButtons_ShadeBlocksCollidersAndTargetsAreDestroyedLater()
    {
        Collider collider = Obj("Button").AddComponent<Collider>();
        ShadeBlockAll shade = Add<ShadeBlockAll>("Shade", s => s.collidersToDisable = new[] { collider });
        // Colliders are off while the shade is active and back on when it is deactivated; the
        // timer leaves the popup alive at 0.9 s and gone by 1.1 s.
        Assert.False(collider.enabled);
        shade.gameObject.SetActive(false);
        Assert.True(collider.enabled);

        GameObject popup = Obj("Popup");
        Add<DestroyObject>("Timer", d =>
        {
            d.target = popup;
            d.activationTime = 1f;
        });
        Player.Run(0.9f);
        Assert.True(popup);
        Player.Run(0.2f);
        Assert.True(popup == null);
    }

    [Fact]
    public void SceneHelpers_MetrobusTakesItsLaneOnBothStretchesOfEachLoop()
    {
        MetrobusCheck bus = Add<MetrobusCheck>("Bus", b =>
        {
            b.metrobusPos = new Vector3(5, 0, 0);
            b.transform.localPosition = new Vector3(1, 0, 0);
        });
        // Each step first sets x to 0; on a stretch the bus takes lane x 5, elsewhere it returns
        // to its starting x of 1. 6720 + 900 acts like 900, so the stretches repeat every 6720 in
        // z, while 840 and 2000 lie outside them.
        foreach (float z in new[] { 900f, 4100f, 6720f + 900f, 840f, 2000f })
        {
            bus.transform.localPosition = new Vector3(0, 0, z);
            Player.Step();
            bool onStretch = z != 840f && z != 2000f;
            Assert.Equal(onStretch ? 5f : 1f, bus.transform.localPosition.x);
        }
    }

    [Fact]
    public void SceneHelpers_RotationsAndForcedPositions()
    {
        RotateAround around = Add<RotateAround>("Around", r => r.rotate = new Vector3(0, 10, 0));
        SelfRotateWithoutiTween self = Add<SelfRotateWithoutiTween>("Self", s => s.angularVelocity = 36f);
        UIGridForcePosition grid = Add<UIGridForcePosition>("Grid", null, Obj("Parent").transform);
        grid.transform.parent.localPosition = new Vector3(3, 0, 0);
        ScrollViewForcePosition scroll = Add<ScrollViewForcePosition>("Scroll", s => s.transform.localPosition = new Vector3(2, 0, 0));
        scroll.transform.localPosition = new Vector3(9, 0, 0);
        scroll.gameObject.SetActive(false);
        scroll.gameObject.SetActive(true);

        // The grid stays at world x 0 though its parent is at 3; the scroll view returns to the x
        // of 2 it had when added, not 9.
        Player.Run(0.5f);
        Assert.Equal(250f, around.transform.rotation.eulerAngles.y, 3);
        Assert.Equal(172.8f, self.transform.localRotation.eulerAngles.y, 2);
        Assert.Equal(0f, grid.transform.position.x);
        Assert.Equal(2f, scroll.transform.localPosition.x);
    }

    [Fact]
    public void StoreAndPageLinks_OpenTheirAddresses()
    {
        Add<MoreGames>("More").gameObject.SendMessage("OnClick");
        Add<FBPageLike>("Like").gameObject.SendMessage("OnClick");
        // Index 0 is the store link and 1 the page link, in click order.
        Assert.StartsWith("market://details?id=", Application.openedURLs[0]);
        Assert.StartsWith("fb://profile/", Application.openedURLs[1]);
    }

    [Fact]
    public void SavedArrays_RoundTrip()
    {
        // Each setter returns true on a write; the ';' overload stores strings with that separator
        // and is read back with it.
        Assert.True(PlayerPrefsX.SetVector3("v", new Vector3(1.5f, -2, 3)));
        Assert.True(PlayerPrefsX.SetBoolArray("b", true, false));
        Assert.True(PlayerPrefsX.SetIntArray("i", 4, -5, 6));
        Assert.True(PlayerPrefsX.SetFloatArray("f", 0.25f));
        Assert.True(PlayerPrefsX.SetStringArray("s", "a", "b c"));
        Assert.True(PlayerPrefsX.SetStringArray("p", ';', "x", "y"));

        Assert.Equal(new Vector3(1.5f, -2, 3), PlayerPrefsX.GetVector3("v"));
        Assert.Equal(new[] { true, false }, PlayerPrefsX.GetBoolArray("b"));
        Assert.Equal(new[] { 4, -5, 6 }, PlayerPrefsX.GetIntArray("i"));
        Assert.Equal(new[] { 0.25f }, PlayerPrefsX.GetFloatArray("f"));
        Assert.Equal(new[] { "a", "b c" }, PlayerPrefsX.GetStringArray("s"));
        Assert.Equal(new[] { "x", "y" }, PlayerPrefsX.GetStringArray("p", ';'));
    }

    [Fact]
    public void SavedArrays_MissingKeysGiveEmptiesOrDefaultsAndEmptyArraysAreNotWritten()
    {
        // A missing key gives zero or empty, or count copies of a given default.
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("none"));
        Assert.Empty(PlayerPrefsX.GetIntArray("none"));
        Assert.Empty(PlayerPrefsX.GetStringArray("none"));
        Assert.Equal(new[] { 7, 7, 7 }, PlayerPrefsX.GetIntArray("none", 7, 3));
        Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("none", true, 2));
        Assert.Equal(new[] { "d" }, PlayerPrefsX.GetStringArray("none", "d", 1));

        PlayerPrefsX.SetIntArray("i", 1);
        // An empty array returns false and keeps the stored [1], which then also wins over the
        // defaults; two floats are too few for a Vector3.
        Assert.False(PlayerPrefsX.SetIntArray("i"));
        Assert.Equal(new[] { 1 }, PlayerPrefsX.GetIntArray("i", 7, 3));
        PlayerPrefsX.SetFloatArray("short", 1f, 2f);
        Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("short"));
    }

    [Fact]
    public void CachedTweets_FetchResultIsLoggedOnlineAndSkippedOffline()
    {
        PlayerPrefs.SetString("DolmusTweets", "cached");
        Add<WebHandler>("Web");
        Player.Step();
        // Online with a cached tweet, the fetch logs result True and a 404 error; with no network
        // nothing is logged in 0.5 s.
        RunUntil(() => log.ToString().Contains("Connection result is: True"));
        Assert.Contains("Connection Error String: 404 Not Found", log.ToString());

        Player.Reset();
        log.GetStringBuilder().Clear();
        Application.internetReachability = NetworkReachability.NotReachable;
        Add<WebHandler>("Web");
        Player.Run(0.5f);
        Assert.DoesNotContain("Connection result", log.ToString());
    }

    [Fact]
    public void TrackCostLabel_ShowsThePriceWithGrouping()
    {
        track1Cost cost = Add<track1Cost>("Cost", c => c.tractCostLabel = Obj("Label").AddComponent<TextMesh>());
        Player.Step();
        // "0,000" groups with the current culture's separator and pads with zeros, so 15000 shows
        // 15,000 and 500 would show 0,500.
        Assert.Equal(PlayerManager.GetTrack1Cost().ToString("0,000"), cost.tractCostLabel.text);
        Assert.Equal("15,000", cost.tractCostLabel.text);
    }
}
