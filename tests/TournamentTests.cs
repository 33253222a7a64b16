/*
 * Builds a tournament scene from the Scene helpers and checks login, ranking, the countdown clock,
 * weekly prizes, the in-race rival and friend invites. Tournament wires the time manager, the
 * screens, a user-row prefab and the tournament manager together; Login then signs in, stores each
 * player's score through cloud functions and clicks the login button, and Ranked waits for the
 * rows the manager builds under users. Week recomputes the expected week and time left locally, so
 * tests can write scores under the right week and compare with the time manager. Language,
 * reachability and stored preferences are set before Tournament or Login where a test depends on
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Parse;
using Prime31;
using UnityEngine;
using Xunit;

public class TournamentTests : Scene
{
    /// <summary>
    /// Set by Tournament and read by the tests, so any test using them calls Tournament first.
    /// </summary>
    FBTournamentManager manager;
    TournamentScreenManager screens;
    UILabel timeLabel;
    /// <summary>
    /// Parent under which the manager places one row per player; Ranked reads its children.
    /// </summary>
    Transform users;

    /// <summary>
    /// With online false it does not wait for tournamentActive, for tests where no answer comes or
    /// where prize code is called directly.
    /// </summary>
    void Tournament(bool online = true)
    {
        Add<FBTournamentTimeManager>("Time");
        // The UILabel is added in the configure callback and kept so clock tests can read the text
        // the time label writes.
        timeLabel = Add<FBTournamentTimeLabel>("TimeLabel", l => l.gameObject.AddComponent<UILabel>()).GetComponent<UILabel>();
        Add<BuyRamazan>("Store");
        screens = Add<TournamentScreenManager>("Screens", s =>
        {
            s.prize1 = Obj("Prize1");
            s.prizeabi = Obj("PrizeAbi");
            s.LoginScreen = Obj("Login");
            s.StandartScreen = Obj("Standard");
            s.FriendsNeeededScreen = Obj("FriendsNeeded");
            s.PrizeLocked = Obj("Locked");
            s.PrizeUnLocked = Obj("Unlocked");
            s.carMaterial = new Material();
            s.bumperMaterial = new Material();
        });
        // Row prefab with child objects for rank, name, score, icon and picture, handed to the
        // manager as prefab_FBTournamentUser.
        GameObject prefab = Obj("User");
        FBTournamentUser user = prefab.AddComponent<FBTournamentUser>();
        user.userRankLabel = Obj("Rank", prefab.transform).AddComponent<TextMesh>();
        user.userNameLabel = Obj("Name", prefab.transform).AddComponent<TextMesh>();
        user.userScoreLabel = Obj("Score", prefab.transform).AddComponent<TextMesh>();
        user.rankIconRenderer = Obj("Icon", prefab.transform).AddComponent<SpriteRenderer>();
        user.userPictureSprite = Obj("Picture", prefab.transform).AddComponent<SpriteRenderer>();
        // Three icons; the first test expects the top three rows to show them and the fourth and
        // fifth rows to have none.
        user.rankIcons = new[] { new Sprite(), new Sprite(), new Sprite() };
        users = Obj("Users").transform;
        GameObject shade = Obj("Shade");
        // Starts hidden; tests expect it shown while a login is pending and hidden again after an
        // answer or a failure.
        shade.SetActive(false);
        manager = Add<FBTournamentManager>("Tournament", m =>
        {
            m.shade = shade;
            m.userParent = users;
            m.prefab_FBTournamentUser = prefab;
            m.usersGrid = users.gameObject.AddComponent<UIGrid>();
            m.prizePopUp = Obj("PrizePopUp");
            m.prizeLabel = Obj("PrizeLabel").AddComponent<UILabel>();
            m.prizeImages = new[] { Obj("Abi"), Obj("First"), Obj("Second") };
        });
        if (online)
        {
            RunUntil(() => FBTournamentManager.tournamentActive);
        }
    }

    /// <summary>
    /// The week and the time left as the tournament rule gives them for the current time in
    /// Istanbul: four-day weeks from 22 January 2015.
    /// </summary>
    static int Week(out TimeSpan left)
    {
        DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, TimeZoneInfo.FindSystemTimeZoneById("Europe/Istanbul"));
        DateTime end = new DateTime(2015, 1, 22);
        int week = 1;
        // Each pass moves end four days on and counts one more week, stopping once end is after
        // now. At exactly the start time the loop runs once: week 2, four days left; before the
        // start it returns week 1 with left up to the start.
        for (; end <= now; week++)
        {
            end = end.AddDays(4);
        }
        left = end - now;
        return week;
    }

    static void Score(string id, int week, int score)
    {
        // Blocks until the cloud function finishes; the returned string is ignored.
        ParseCloud.CallFunctionAsync<string>("updatescore", new Dictionary<string, object> { { "id", id }, { "week", week }, { "score", score } }).Wait();
    }

    static int StoredScore(string id, int week)
    {
        // Pauses 100 ms, then blocks on Result for the score stored for that id and week.
        Thread.Sleep(100);
        return ParseCloud.CallFunctionAsync<int>("getscore", new Dictionary<string, object> { { "id", id }, { "week", week } }).Result;
    }

    /// <summary>
    /// Signs "me" in with a friend for each further score, stores the scores for the week and taps
    /// the login button.
    /// </summary>
    void Login(int week, params int[] scores)
    {
        Facebook.SignIn("me", "Me", "Player");
        // Index 0 is "me" and index i is friend "f"+i, named "Friend"+i and "Last"+i; scores 300,
        // 500 give me 300 and f1 500.
        for (int i = 0; i < scores.Length; i++)
        {
            if (i > 0)
            {
                Facebook.AddFriend("f" + i, "Friend" + i, "Last" + i);
            }
            Score(i == 0 ? "me" : "f" + i, week, scores[i]);
        }
        // The button is clicked only after every score is stored, so the ranking the manager
        // fetches already holds them.
        Add<FBTournamentLogin>("LoginButton").gameObject.SendMessage("OnClick");
    }

    FBTournamentUser[] Ranked(int count)
    {
        // Waits for exactly count rows with no row name still containing "Clone".
        RunUntil(() => users.children.Count == count && users.children.All(u => !u.name.Contains("Clone")));
        // Higher rows come first, so index 0 is the top of the grid.
        return users.children.OrderByDescending(u => u.localPosition.y).Select(u => u.GetComponent<FBTournamentUser>()).ToArray();
    }

    [Fact]
    public void LoginAndRanking_FriendsAreRankedBestFirstAndThePrizeUnlocks()
    {
        TimeSpan left;
        Tournament();
        // Scores me 300, f1 500, f2 100, f3 400, f4 200, so f1 leads and f2 is last.
        Login(Week(out left), 300, 500, 100, 400, 200);
        // The shade shows right after the click; one step later the login screen has given way to
        // the standard one.
        Assert.True(manager.shade.activeSelf);
        Player.Step();
        Assert.False(screens.LoginScreen.activeSelf);
        Assert.True(screens.StandartScreen.activeSelf);

        FBTournamentUser[] ranked = Ranked(5);
        Assert.Equal(new[] { "500", "400", "300", "200", "100" }, ranked.Select(u => u.userScoreLabel.text));
        Assert.Equal(new[] { "1.", "2.", "3.", "4.", "5." }, ranked.Select(u => u.userRankLabel.text));
        Assert.Equal("Friend1 \n Last1", ranked[0].userNameLabel.text);
        Assert.Equal(ranked[0].rankIcons.Cast<Sprite>().Concat(new Sprite[2]), ranked.Select(u => u.rankIconRenderer.sprite));
        // The last row is f2, whose picture is 100 pixels wide.
        Assert.Equal(100, ranked[4].userPicture.texture.width);
        Assert.False(manager.shade.activeSelf);
        Assert.True(FBTournamentManager.tournamentAvailable);
        Assert.True(screens.PrizeUnLocked.activeSelf && !screens.PrizeLocked.activeSelf && !screens.FriendsNeeededScreen.activeSelf);
    }

    [Fact]
    public void LoginAndRanking_FewerThanFourPeopleNeedMoreFriendsAndKeepThePrizeLocked()
    {
        TimeSpan left;
        Tournament();
        // Three people is below the four the prize needs, so no countdown text is shown either.
        Login(Week(out left), 10, 20, 30);
        Ranked(3);
        Assert.False(FBTournamentManager.tournamentAvailable);
        Assert.True(screens.FriendsNeeededScreen.activeSelf && screens.PrizeLocked.activeSelf);
        Assert.Equal(string.Empty, timeLabel.text);
    }

    [Fact]
    public void LoginAndRanking_AFailedOrUnansweredSignInCanBeTriedAgain()
    {
        TimeSpan left;
        Tournament();
        // A null account makes the sign-in fail; one step later the shade is hidden again.
        Facebook.account = null;
        GameObject button = Add<FBTournamentLogin>("LoginButton").gameObject;
        button.SendMessage("OnClick");
        Player.Step();
        Assert.False(manager.shade.activeSelf);
        button.SendMessage("OnClick");
        // Deactivating the manager during the step leaves the second click unanswered; after seven
        // seconds the shade must still be hidden.
        manager.gameObject.SetActive(false);
        Player.Step();
        manager.gameObject.SetActive(true);
        Player.Run(7f);
        Assert.False(manager.shade.activeSelf);
        // After both failures a normal login must still produce the four rows.
        Login(Week(out left), 10, 20, 30, 40);
        Assert.Equal(4, Ranked(4).Length);
    }

    [Fact]
    public void LoginAndRanking_ButtonAsksForAConnectionAndRechecks()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Application.systemLanguage = SystemLanguage.English;
        FBTournamentLoginButtonControl button = Add<FBTournamentLoginButtonControl>("Login", c =>
        {
            c.gameObject.AddComponent<SpriteRenderer>();
            c.label = Obj("Label").AddComponent<UILabel>();
        });
        Assert.Equal("internet connection required", button.label.text);
        // Without a connection the button is dimmed to alpha 0.4 and asks for one; 0.6 seconds
        // later it has rechecked and shows the Turkish login text at full alpha.
        Assert.Equal(0.4f, button.GetComponent<SpriteRenderer>().color.a);
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Application.systemLanguage = SystemLanguage.Turkish;
        Player.Run(0.6f);
        Assert.Equal("FACEBOOK İLE GİRİŞ", button.label.text);
        Assert.Equal(1f, button.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void Clock_TimeLeftComesFromTheServiceAndCountsDownEachSecond()
    {
        Application.systemLanguage = SystemLanguage.English;
        Tournament();
        TimeSpan left;
        Assert.Equal(Week(out left), FBTournamentTimeManager.GetTournamentWeek());
        // The service's time left may differ from the local reckoning by up to five seconds either
        // way.
        Assert.InRange((left - FBTournamentTimeManager.timeLeft).TotalSeconds, -5, 5);
        TimeSpan before = FBTournamentTimeManager.timeLeft;
        Player.Run(3f);
        // Three seconds of play must take two to four seconds off the countdown.
        Assert.InRange((before - FBTournamentTimeManager.timeLeft).TotalSeconds, 2, 4);

        FBTournamentManager.tournamentAvailable = true;
        TimeSpan t = FBTournamentTimeManager.timeLeft;
        Player.Step();
        Assert.EndsWith(t.Seconds + " seconds left", timeLabel.text);
        // The text starts with days when at least one day is left, otherwise with hours.
        Assert.StartsWith(t.Days > 0 ? t.Days + " days " : t.Hours + " hours ", timeLabel.text);
        Application.systemLanguage = SystemLanguage.Turkish;
        Player.Step();
        Assert.EndsWith(" saniye kaldı", timeLabel.text);
        // A zero time left shows the Turkish "calculating" text instead of a countdown.
        FBTournamentTimeManager.timeLeft = TimeSpan.Zero;
        Player.Step();
        Assert.Equal("Hesaplanıyor..", timeLabel.text);

        // A fresh scene must fetch the time left again rather than keep zero.
        Player.Reset();
        Tournament();
        Assert.True(FBTournamentTimeManager.timeLeft > TimeSpan.Zero);
    }

    [Fact]
    public void Clock_WithoutAnAnswerNoTournamentStarts()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Tournament(false);
        Player.Run(3f);
        Add<FBTournamentLogin>("LoginButton").gameObject.SendMessage("OnClick");
        // With no connection the week stays -1, no tournament starts and clicking login never
        // shows the shade.
        Assert.Equal(-1, FBTournamentTimeManager.GetTournamentWeek());
        Assert.False(FBTournamentManager.tournamentActive);
        Assert.False(manager.shade.activeSelf);
    }

    [Fact]
    public void WeeklyPrize_ThePlaceInTheLastJoinedWeekDecidesThePrizeAndTheRowsKeepThisWeeksScores()
    {
        TimeSpan left;
        int week = Week(out left);
        // Last joined week is set to the previous week, so logging in settles that week's prize.
        CryptoPlayerPrefs.SetInt(FBTournamentConstants.PPStrings.TournamentWeek_LastJoined, week - 1);
        // Previous week: me 400, f1 500, f2 100, f3 50, f4 20, which puts me second.
        int[] lastWeek = { 400, 500, 100, 50, 20 };
        for (int i = 0; i < lastWeek.Length; i++)
        {
            Score(i == 0 ? "me" : "f" + i, week - 1, lastWeek[i]);
        }
        Application.systemLanguage = SystemLanguage.English;
        Tournament();
        Login(week, 10, 50, 20, 40, 30);
        RunUntil(() => manager.prizeLabel.text != null);
        // Second place pays 65000 coins and shows prizeImages[2].
        Assert.Equal("You've Become 2. in Tournament\nAnd Won 65000 Coins", manager.prizeLabel.text);
        Player.Run(2.1f);
        // The rows show this week's scores 50, 40, 30, 20, 10, not last week's.
        Assert.Equal(new[] { "50", "40", "30", "20", "10" }, Ranked(5).Select(u => u.userScoreLabel.text));
        Assert.Equal(65000, PlayerManager.GetMoney());
        Assert.Equal(new[] { false, false, true }, manager.prizeImages.Select(i => i.activeSelf));
        // Settling the prize records the current week as last joined.
        Assert.Equal(week, CryptoPlayerPrefs.GetInt(FBTournamentConstants.PPStrings.TournamentWeek_LastJoined, 0));
    }

    [Fact]
    public void WeeklyPrize_GroupsUnderFourPeopleGetNone()
    {
        TimeSpan left;
        int week = Week(out left);
        CryptoPlayerPrefs.SetInt(FBTournamentConstants.PPStrings.TournamentWeek_LastJoined, week - 1);
        // Only me scored last week, so the group is under four and no prize label is ever set,
        // even after ten seconds.
        Score("me", week - 1, 300);
        Tournament();
        Login(week, 10, 20, 30);
        Ranked(3);
        Player.Run(10f);
        Assert.Null(manager.prizeLabel.text);
    }

    [Fact]
    public void WeeklyPrize_FirstWinsDriverFourThenCoinsAndOthersAreEncouraged()
    {
        Tournament(false);
        // The first win at place 0 opens driver four and pays no coins; a second win pays 110000
        // and shows prizeImages[1].
        manager.TournamentGivePrize(0);
        Assert.True(PlayerManager.isDriver4Open());
        Assert.True(screens.prize1.activeSelf && !screens.prizeabi.activeSelf);
        Assert.Equal(new[] { true, false, false }, manager.prizeImages.Select(i => i.activeSelf));
        Assert.Equal(0, PlayerManager.GetMoney());

        manager.TournamentGivePrize(0);
        Assert.Equal(110000, PlayerManager.GetMoney());
        Assert.True(manager.prizeImages[1].activeSelf);

        Application.systemLanguage = SystemLanguage.Turkish;
        // Place 3, the fourth, gets the Turkish encouragement text, no image and no coins.
        manager.TournamentGivePrize(3);
        Assert.StartsWith("Turnuvada İlk 3'e Giremedin.", manager.prizeLabel.text);
        Assert.All(manager.prizeImages, i => Assert.False(i.activeSelf));
        Assert.Equal(110000, PlayerManager.GetMoney());
    }

    [Fact]
    public void InRaceRivalAndScoreUpload_NextFriendAheadIsTargetedAndOnlyABetterScoreIsSent()
    {
        TimeSpan left;
        int week = Week(out left);
        Score("me", week, 5);
        Tournament();
        // Before login nothing is sent, so the stored 5 stays.
        FBTournamentManager.Parse_SendScore(1000);
        Assert.Equal(5, StoredScore("me", week));
        // Login overwrites me with 300; friends are f1 500, f2 100, f3 400, f4 200.
        Login(week, 300, 500, 100, 400, 200);
        Ranked(5);
        GameManager.totalDistance = 0;
        FBTournamentInGame rival = Add<FBTournamentInGame>("Rival", r =>
        {
            r.targetPanel = Obj("Panel");
            r.spaceBetweenLabel = Obj("Space").AddComponent<TextMesh>();
            r.userNameLabel = Obj("Name").AddComponent<TextMesh>();
            r.targetUserPic = Obj("Picture").AddComponent<SpriteRenderer>();
        });
        Player.Step();
        // At distance 0 the target is the lowest score still ahead, f2 at 100.
        Assert.Equal("FRIEND2\nLAST2", rival.userNameLabel.text);
        Assert.Equal(-4f, rival.targetPanel.transform.localPosition.x);
        GameManager.totalDistance = 60;
        Player.Step();
        // At distance 60 the gap to f2 is 100 - 60 = 40.
        Assert.Equal("40 M", rival.spaceBetweenLabel.text);
        GameManager.totalDistance = 150;
        Player.Run(0.04f);
        Assert.Equal(-2f, rival.targetPanel.transform.localPosition.x);
        // Past 100 the target moves to f4 at 200.
        Assert.Equal("FRIEND4\nLAST4", rival.userNameLabel.text);

        // 250 is below the stored 300 and is not sent; 350 is better and replaces it.
        FBTournamentManager.Parse_SendScore(250);
        Assert.Equal(300, StoredScore("me", week));
        FBTournamentManager.Parse_SendScore(350);
        Assert.Equal(350, StoredScore("me", week));
        // Without a connection even a better score of 900 is not sent.
        Application.internetReachability = NetworkReachability.NotReachable;
        FBTournamentManager.Parse_SendScore(900);
        Assert.Equal(350, StoredScore("me", week));
    }

    [Theory]
    [InlineData(SystemLanguage.English, "Join the tournament with me", "iOS/Android Racing Game")]
    [InlineData(SystemLanguage.Turkish, "Büyük ödülü kazanma şansı", "iOS/Android Yarış Oyunu")]
    public void InviteFriends_OpensTheShareDialogInTheLanguage(SystemLanguage language, string message, string caption)
    {
        Application.systemLanguage = language;
        // Cleared first so Single sees only the dialog this click opens.
        FacebookAndroid.shareDialogs.Clear();
        Add<FBTournamentInviteFriends>("Invite").gameObject.SendMessage("OnClick");
        Dictionary<string, object> dialog = FacebookAndroid.shareDialogs.Single();
        Assert.StartsWith(message, (string)dialog["description"]);
        Assert.Equal(caption, dialog["caption"]);
    }
}
