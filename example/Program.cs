// The start: plays the host's part for the menu scene, as the editor and the engine would. It builds
// the scene, signs an account with four friends in, stores the friends' scores for this week on the
// server stand-in, runs frames, taps the sound toggle and the Facebook login button, and prints what
// the player sees.
using System;
using System.Collections.Generic;
using System.Linq;
using Parse;
using Prime31;
using UnityEngine;

public static class Program
{
    static GameObject Obj(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.parent = parent;
        }
        return g;
    }

    /// <summary>
    /// Adds a component whose fields are set before its Awake, as the editor does.
    /// </summary>
    static T Add<T>(GameObject g, Action<T> setup) where T : Component
    {
        // With the object inactive, AddComponent does not run Awake. setup fills the fields first,
        // and reactivating then runs Awake and OnEnable with them in place. The object is left
        // active afterwards.
        g.SetActive(false);
        T c = g.AddComponent<T>();
        setup(c);
        g.SetActive(true);
        return c;
    }

    /// <summary>
    /// Calls Player.Run with 0.1 at most 600 times, stopping once done is true. It then checks done
    /// once more, so a condition met by the last step still counts.
    /// </summary>
    static bool RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            Player.Run(0.1f);
        }
        return done();
    }

    public static int Main()
    {
        // The config values go in before ParseManager is added, because its fetch copies this
        // dictionary when it starts. The promo is switched off here.
        ParseConfig.values["PromoBig_Active"] = false;
        ParseConfig.values["PromoBig_ShowEachLoad"] = false;
        ParseConfig.values["PromoBig_ImageAndroid"] = null;
        ParseConfig.values["PromoBig_GooglePlayLink"] = "market://details?id=example";
        Obj("Parse").AddComponent<ParseManager>();

        Obj("TimeManager").AddComponent<FBTournamentTimeManager>();
        GameObject timeLabelObject = Obj("TimeLabel");
        // The UILabel has to be added first, because FBTournamentTimeLabel looks it up in Awake,
        // which runs as soon as it is added to an active object.
        UILabel timeLabel = timeLabelObject.AddComponent<UILabel>();
        timeLabelObject.AddComponent<FBTournamentTimeLabel>();
        Add<TournamentScreenManager>(Obj("TournamentScreen"), s =>
        {
            s.prize1 = Obj("Prize1");
            s.prizeabi = Obj("PrizeAbi");
            s.LoginScreen = Obj("LoginScreen");
            s.StandartScreen = Obj("StandardScreen");
            s.FriendsNeeededScreen = Obj("FriendsNeededScreen");
            s.PrizeLocked = Obj("PrizeLocked");
            s.PrizeUnLocked = Obj("PrizeUnlocked");
            s.carMaterial = new Material();
            s.bumperMaterial = new Material();
        });

        GameObject userPrefab = Obj("UserPrefab");
        FBTournamentUser user = userPrefab.AddComponent<FBTournamentUser>();
        user.userRankLabel = Obj("Rank", userPrefab.transform).AddComponent<TextMesh>();
        user.userNameLabel = Obj("Name", userPrefab.transform).AddComponent<TextMesh>();
        user.userScoreLabel = Obj("Score", userPrefab.transform).AddComponent<TextMesh>();
        user.rankIconRenderer = Obj("RankIcon", userPrefab.transform).AddComponent<SpriteRenderer>();
        user.userPictureSprite = Obj("Picture", userPrefab.transform).AddComponent<SpriteRenderer>();
        user.rankIcons = new[] { new Sprite(), new Sprite(), new Sprite() };
        Transform users = Obj("Users").transform;
        GameObject shade = Obj("Shade");
        // The shade starts hidden, and the wait after the login tap needs it hidden again.
        shade.SetActive(false);
        Add<FBTournamentManager>(Obj("Tournament"), m =>
        {
            m.shade = shade;
            m.userParent = users;
            m.prefab_FBTournamentUser = userPrefab;
            // The grid sits on the Users object itself, so its layout applies to the user rows
            // created under it.
            m.usersGrid = users.gameObject.AddComponent<UIGrid>();
            m.prizePopUp = Obj("PrizePopUp");
            m.prizeLabel = Obj("PrizeLabel").AddComponent<UILabel>();
            m.prizeImages = new[] { Obj("PrizeAbi"), Obj("PrizeFirst"), Obj("PrizeSecond") };
        });
        GameObject loginButton = Obj("LoginButton");
        loginButton.AddComponent<SpriteRenderer>();
        Add<FBTournamentLoginButtonControl>(loginButton, c => c.label = Obj("LoginLabel").AddComponent<UILabel>());
        loginButton.AddComponent<FBTournamentLogin>();

        SoundFXController sound = Add<SoundFXController>(Obj("SoundToggle"), t =>
        {
            t.soundText = Obj("SoundLabel").AddComponent<UILabel>();
            t.soundFxControllerButton = Obj("SoundButton").AddComponent<SpriteRenderer>();
            t.normalTexture = new Sprite();
            t.onPressTexture = new Sprite();
        });

        Facebook.SignIn("100", "Deniz", "Kaya");
        string[] friends = { "Ayse Demir", "Mehmet Yilmaz", "Elif Sahin", "Can Celik" };
        for (int i = 0; i < friends.Length; i++)
        {
            // Friend ids run from 101 to 104. The first entry gives id "101", with the first word
            // of its name as first name and the second as last name.
            Facebook.AddFriend("10" + (i + 1), friends[i].Split(' ')[0], friends[i].Split(' ')[1]);
        }

        // Without an answer from the time service the tournament never goes active, and the
        // program exits with code 1.
        if (!RunUntil(() => FBTournamentManager.tournamentActive))
        {
            Console.Error.WriteLine("No answer from the time service: is http_proxy pointing at it?");
            return 1;
        }
        int week = FBTournamentTimeManager.GetTournamentWeek();
        int[] scores = { 4200, 3100, 5600, 2500 };
        for (int i = 0; i < scores.Length; i++)
        {
            // Stores each friend's score for this week; id 102 gets 3100, for instance. Wait
            // blocks on each delayed call, so all four are stored before the login tap.
            ParseCloud.CallFunctionAsync<string>("updatescore", new Dictionary<string, object> { { "id", "10" + (i + 1) }, { "week", week }, { "score", scores[i] } }).Wait();
        }

        // SendMessage calls OnClick on every component of the object that has one, as a UI tap
        // would. On the login button that reaches both the control and the login component.
        sound.gameObject.SendMessage("OnClick");
        loginButton.SendMessage("OnClick");
        // Waits for five rows, one more than the friends, and for the shade to be off, then runs
        // one further step of 1.
        RunUntil(() => users.Cast<Transform>().Count() == 5 && !shade.activeSelf);
        Player.Run(1f);

        Console.WriteLine();
        Console.WriteLine("Tournament, week " + week + ":");
        // The grid puts the row first by name at y 0 and each next one cellHeight lower, so
        // sorting by y descending prints the rows top to bottom.
        foreach (FBTournamentUser u in users.Cast<Transform>().OrderByDescending(t => t.localPosition.y).Select(t => t.GetComponent<FBTournamentUser>()))
        {
            // Joins a name label broken over two lines by " \n " onto one line.
            Console.WriteLine("  " + u.userRankLabel.text + " " + u.userNameLabel.text.Replace(" \n ", " ") + "  " + u.userScoreLabel.text);
        }
        Console.WriteLine("Time left: " + timeLabel.text);
        Console.WriteLine("Sound effects: " + sound.soundText.text);
        return 0;
    }
}
