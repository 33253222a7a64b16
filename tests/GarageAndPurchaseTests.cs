/*
 * Tests the garage customization screen, the in-race customization setup, the NOS pedal, the
 * driver-four purchase paths and the share-reward buttons. Each test builds scenes with the Scene
 * helpers, then checks saved settings, object state and the side effects recorded by the test
 * doubles. Garage builds three vehicle appliers and a CustomizationsHandler wired to them, and
 * stores the appliers in a field so assertions can reach the selected vehicle's horn slots and
 * cover renderer. The purchase tests set the balance and lucky day through Abi, then send OnClick
 * to a buy button.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageAndPurchaseTests : Scene
{
    /// <summary>
    /// Set by Garage and by the in-race test to the latest appliers, indexed by vehicle, so
    /// assertions can inspect the slots of the selected one.
    /// </summary>
    CarCustomizationApplierInGame[] appliers;

    /// <summary>
    /// Builds three appliers, each with four horn-slot children and a Renderer on a child named
    /// Cover. All of these are assigned in Add's setup, so they exist before the component's Awake.
    /// </summary>
    CarCustomizationApplierInGame[] Appliers()
    {
        return Enumerable.Range(0, 3).Select(i => Add<CarCustomizationApplierInGame>("Vehicle" + i, a =>
        {
            a.HornSlots = Enumerable.Range(0, 4).Select(s => Obj("HornSlot" + s, a.transform).transform).ToArray();
            a.VinlyRenderer = Obj("Cover", a.transform).AddComponent<Renderer>();
        })).ToArray();
    }

    /// <summary>
    /// Creates count plain objects named name0, name1 and so on. For example, Objs("Horn", 9) gives
    /// Horn0 to Horn8, which serve as indexable choices.
    /// </summary>
    static GameObject[] Objs(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Obj(name + i)).ToArray();
    }

    /// <summary>
    /// The driver index is saved before Add activates the handler, so the handler sees driver 2
    /// when it starts. The tick handlers are created in the order jetpack, horn, cover, so
    /// ticksHandler[0] tracks jetpacks and ticksHandler[1] tracks horns.
    /// </summary>
    CustomizationsHandler Garage()
    {
        PlayerPrefs.SetInt(GameManager.selectedDriverString, 2);
        appliers = Appliers();
        return Add<CustomizationsHandler>("Garage", g =>
        {
            g.vehicles = appliers.Select(a => a.gameObject).ToArray();
            g.customizationApplierScripts = appliers;
            // There is one jetpack slot under each vehicle, so the holder's parent shows which
            // vehicle's slot was used.
            g.jetpackSlots = appliers.Select(a => Obj("JetpackSlot", a.transform).transform).ToArray();
            g.jetpackHolder = Obj("Holder").transform;
            g.jetpackHolderRenderer = g.jetpackHolder.gameObject.AddComponent<Renderer>();
            // Six jetpacks and nine horns make 5 and 8 the highest valid indices used below.
            g.jetpacks = Objs("Jetpack", 6);
            g.horns = Objs("Horn", 9);
            g.carCoverMaterials = new[] { new Material(), new Material() };
            g.customizeSound = Obj("Sound").AddComponent<AudioSource>();
            g.customizeSound.clip = new AudioClip("customize", 1f);
            g.ticksHandler = new[] { "selectedJetpack", "selectedHorn", "selectedVinly" }.Select(key =>
                Add<GarageSelectedCustomizationTick>("Ticks", t =>
                {
                    t.selectedKey = key;
                    // Nine ticks per handler cover every horn index.
                    t.ticks = Objs("Tick", 9);
                })).ToArray();
        });
    }

    [Fact]
    public void GarageCustomization_ChoicesAreSavedAppliedAndTicked()
    {
        // With only driver 2 saved, the test expects the third vehicle alone to be shown, the
        // holder under that vehicle's slot, jetpack 0 shown and the cover renderer off.
        CustomizationsHandler garage = Garage();
        Assert.Equal(new[] { false, false, true }, garage.vehicles.Select(v => v.activeSelf));
        Assert.Same(garage.jetpackSlots[2], garage.jetpackHolder.parent);
        Assert.True(garage.jetpacks[0].activeSelf);
        Assert.False(appliers[2].VinlyRenderer.enabled);

        // The setters are static, so they reach the live handler without a reference to it.
        CustomizationsHandler.SetJetpack(5);
        CustomizationsHandler.SetHorn(8);
        CustomizationsHandler.SetVinly(1);
        Assert.Equal(new[] { false, false, false, false, false, true }, garage.jetpacks.Select(j => j.activeSelf));
        // For jetpack 5, the holder is expected at this exact z and its renderer is expected to be
        // hidden.
        Assert.Equal(-0.3831083f, garage.jetpackHolder.localPosition.z);
        Assert.False(garage.jetpackHolderRenderer.enabled);
        // The chosen horn is expected to be the only child of horn slot 0 on the shown vehicle,
        // with a z offset of -0.2 and layer 5.
        Transform horn = appliers[2].HornSlots[0].children.Single();
        Assert.Equal(-0.2f, horn.localPosition.z);
        Assert.Equal(5, horn.gameObject.layer);
        Assert.Same(garage.carCoverMaterials[1], appliers[2].VinlyRenderer.material);
        Assert.True(garage.ticksHandler[0].ticks[5].activeSelf);
        Assert.True(garage.ticksHandler[1].ticks[8].activeSelf);
        // The missile getter is expected to return 5, the jetpack index just set, so the two share
        // one saved value.
        Assert.Equal(6, garage.customizeSound.played.Count);
        Assert.Equal(5, GameManager.getSelectedMissile());

        // After one frame, horn 5 is expected in slot 1 with an x scale of 1.4, and the earlier
        // instance destroyed, which Unity's overloaded null comparison detects.
        CustomizationsHandler.SetHorn(5);
        Player.Step();
        Assert.Equal(1.4f, appliers[2].HornSlots[1].children.Single().localScale.x);
        Assert.True(horn == null);

        // Reactivating the handler reapplies the saved choices. A single child in slot 1 shows the
        // horn was not added twice.
        garage.gameObject.SetActive(false);
        Player.Step();
        garage.gameObject.SetActive(true);
        Player.Step();
        Assert.Single(appliers[2].HornSlots[1].children);
        Assert.Equal(10, garage.customizeSound.played.Count);
    }

    [Fact]
    public void GarageCustomization_MinusOneRemovesHornAndCoverAndCategoriesSwitch()
    {
        // Here -1 means none for horn and cover: after one frame, the slot that held horn 3 is
        // empty, the cover renderer is off and no horn tick is shown.
        CustomizationsHandler garage = Garage();
        CustomizationsHandler.SetHorn(3);
        CustomizationsHandler.SetVinly(0);
        CustomizationsHandler.SetHorn(-1);
        CustomizationsHandler.SetVinly(-1);
        Player.Step();
        Assert.Empty(appliers[2].HornSlots[2].children);
        Assert.False(appliers[2].VinlyRenderer.enabled);
        Assert.All(garage.ticksHandler[1].ticks, t => Assert.False(t.activeSelf));

        // Category 0 starts hidden, so the button can be seen to show it. The button is also
        // expected to hide the others and play one sound through the intro manager's source.
        CarIntroSoundManager sounds = AddWithSource<CarIntroSoundManager>("Intro", s => s.clips = Clips("intro", 1));
        GameObject[] categories = Objs("Category", 3);
        categories[0].SetActive(false);
        Add<ButtonTriggerGarageCategoryScript>("Horns", b =>
        {
            b.soundManager = sounds;
            b.ObjectToEnable = categories[0];
            b.ObjectToDisable = categories.Skip(1).ToArray();
        }).Trigger();
        Assert.Equal(new[] { true, false, false }, categories.Select(c => c.activeSelf));
        Assert.Single(sounds.audio.played);
    }

    [Fact]
    public void InRaceCustomization_SavedHornAndCoverAndTheNosPedal()
    {
        // VehicleCustomizeInit is expected to read the saved driver 1, horn 3 and cover -1. After
        // a frame, vehicle 1 holds one horn in slot 2 and its cover renderer stays off.
        PlayerPrefs.SetInt(GameManager.selectedDriverString, 1);
        PlayerPrefs.SetInt("selectedHorn", 3);
        PlayerPrefs.SetInt("selectedVinly", -1);
        appliers = Appliers();
        Add<VehicleCustomizeInit>("Init", v =>
        {
            v.customizationApplierScripts = appliers;
            v.horns = Objs("Horn", 4);
        });
        Player.Step();
        Assert.Single(appliers[1].HornSlots[2].children);
        Assert.False(appliers[1].VinlyRenderer.enabled);

        Material off = new Material();
        // Each call builds a new pedal, which reads the missile selection when activated. With -1
        // saved, the collider is expected off and the renderer to take m.
        Func<NosPedal> pedal = () => Add<NosPedal>("Pedal", p =>
        {
            p.gameObject.AddComponent<Collider>();
            p.gameObject.AddComponent<Renderer>();
            p.m = off;
        });
        Assert.True(pedal().collider.enabled);
        GameManager.setSelectedMissile(-1);
        NosPedal none = pedal();
        Assert.False(none.collider.enabled);
        Assert.Same(off, none.renderer.material);
    }

    /// <summary>
    /// Saves the balance, then builds a BuyAbi priced at 3000. When luckyToday is false the lucky
    /// day is tomorrow, with Saturday (6) wrapping to Sunday (0) through % 7.
    /// </summary>
    BuyAbi Abi(int money, bool luckyToday)
    {
        PlayerPrefs.SetInt("money", money);
        return Add<BuyAbi>("BuyAbi", b =>
        {
            b.price = 3000;
            b.luckyDay = luckyToday ? DateTime.Now.DayOfWeek : (DayOfWeek)(((int)DateTime.Now.DayOfWeek + 1) % 7);
            b.tweetUrl = "https://twitter.example/intent";
        });
    }

    /// <summary>
    /// Each call adds a new button carrying the method and sends it OnClick, as a tap does.
    /// </summary>
    static void Buy(BuyAbi.BuyMethods method)
    {
        Add<BuyAbiButton>("Buy", b => b.buyMethod = method).gameObject.SendMessage("OnClick");
    }

    [Fact]
    public void DriverPurchase_CoinsBuyDriverFourOnlyWhenTheBalanceCoversThePrice()
    {
        // A balance of 2999 is one short of 3000, so nothing changes. Gaining 2001 makes 5000, and
        // a purchase then leaves 2000.
        Abi(2999, false);
        Buy(BuyAbi.BuyMethods.Money);
        Assert.False(PlayerManager.isDriver4Open());
        Assert.Equal(2999, PlayerManager.GetMoney());
        PlayerManager.GainMoney(2001);
        Buy(BuyAbi.BuyMethods.Money);
        Assert.True(PlayerManager.isDriver4Open());
        Assert.Equal(2000, PlayerManager.GetMoney());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void DriverPurchase_TweetUnlocksOnlyOnTheLuckyDay(bool lucky)
    {
        // The language is set before the popup is built, and re-enabling the popup refreshes its
        // text for Turkish. A tweet purchase is expected to unlock the driver and open the tweet
        // URL only on the lucky day.
        Application.systemLanguage = SystemLanguage.English;
        BuyAbi abi = Abi(0, lucky);
        BuyAbiPopUp popup = Add<BuyAbiPopUp>("Popup", p =>
        {
            p.tweetLabel = Obj("Tweet").AddComponent<UILabel>();
            p.tweetInfoLabel = Obj("Info").AddComponent<UILabel>();
            p.tweetButtonRenderer = Obj("Button").AddComponent<SpriteRenderer>();
        });
        Assert.Equal(lucky ? "- IT'S YOUR LUCKY DAY" : "WAIT FOR THE LUCKY DAY", popup.tweetInfoLabel.text);
        Assert.Equal(lucky ? 1f : 0.22f, popup.tweetButtonRenderer.color.a);
        Buy(BuyAbi.BuyMethods.Tweet);
        Assert.Equal(lucky, PlayerManager.isDriver4Open());
        Assert.Equal(lucky ? new[] { abi.tweetUrl } : new string[0], Application.openedURLs);

        Application.systemLanguage = SystemLanguage.Turkish;
        popup.gameObject.SetActive(false);
        popup.gameObject.SetActive(true);
        Assert.Equal(lucky ? "- O GÜN, BU GÜN !" : "- ŞANSLı GÜNÜ BEKLE", popup.tweetInfoLabel.text);
    }

    [Fact]
    public void DriverPurchase_StoreAnswersUnpaidAndOnlyAPaidAnswerUnlocks()
    {
        // The first store answer is unpaid. AnswerPaidOnceForTest makes the next answer paid, and
        // only then are the driver and boughtIA expected to change.
        StoreScript.boughtIA = false;
        Add<BuyRamazan>("Store", b => b.productId = "driver4");
        GameObject button = Add<BuyRamazanButton>("Buy").gameObject;
        button.SendMessage("OnClick");
        Assert.False(PlayerManager.isDriver4Open());
        Assert.False(StoreScript.boughtIA);

        Billing.AnswerPaidOnceForTest();
        button.SendMessage("OnClick");
        Assert.True(PlayerManager.isDriver4Open());
        Assert.True(StoreScript.boughtIA);
    }

    [Theory]
    [InlineData(true, true, "isShared")]
    [InlineData(true, false, "isTwitted")]
    [InlineData(false, true, "isSharedForHorn")]
    [InlineData(false, false, "isTweetedForHorn")]
    public void ShareRewards_AButtonWhoseRewardWasClaimedIsRemoved(bool forCoin, bool facebook, string claimed)
    {
        // Both buttons get the same settings. Only the one built after its reward key is set to 1
        // is expected to be destroyed after a frame.
        Action<CheckForFacebookShare> setup = c =>
        {
            c.isForCoin = forCoin;
            c.isFacebookShare = facebook;
        };
        CheckForFacebookShare open = Add("Open", setup);
        PlayerPrefs.SetInt(claimed, 1);
        CheckForFacebookShare done = Add("Done", setup);
        Player.Step();
        // Assert.True relies on Unity's bool conversion, which is false for a destroyed object.
        Assert.True(open.gameObject);
        Assert.True(done.gameObject == null);
    }
}
