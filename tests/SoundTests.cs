/*
 * Tests the sound scripts: the effects toggle, the vehicle sound controllers, menu and pop-up
 * sounds, the engine layers, music, coin sounds, passenger vocals and the resume and restart
 * screens. Each test builds components through Add or AddWithSource, advances simulated time with
 * Player.Step or Player.Run, and checks the played lists and current clips of the AudioSource
 * doubles. State passes through static GameManager calls and PlayerPrefs, which the Scene
 * constructor clears before each test. The sound-effects setting decides whether several scripts
 * play or remove themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
    /// <summary>
    /// Builds the toggle with its label, sprite renderer, both sprites and a click source. The
    /// click may be null, as the language test passes.
    /// </summary>
    SoundFXController Toggle(Sprite normal, Sprite pressed, AudioSource click)
    {
        return Add<SoundFXController>("Toggle", t =>
        {
            t.soundText = Obj("Label").AddComponent<UILabel>();
            t.soundFxControllerButton = Obj("Sprite").AddComponent<SpriteRenderer>();
            t.normalTexture = normal;
            t.onPressTexture = pressed;
            t.buttonSound = click;
        });
    }

    [Fact]
    public void SoundToggle_TapsSwitchEffectsAndTheButtonFollows()
    {
        // Effects start on, so the label reads ON. A direct OnClick is expected to turn effects
        // off, show the pressed sprite and play no click. A background tap forwarded to the toggle
        // turns them back on and plays the click once.
        Sprite normal = new Sprite();
        Sprite pressed = new Sprite();
        AudioSource click = Obj("Click").AddComponent<AudioSource>();
        click.clip = new AudioClip("click", 1f);
        SoundFXController toggle = Toggle(normal, pressed, click);
        Assert.Equal("ON", toggle.soundText.text);

        toggle.gameObject.SendMessage("OnClick");
        Player.Step();
        Assert.False(GameManager.IsSoundFxActive());
        Assert.Equal("OFF", toggle.soundText.text);
        Assert.Same(pressed, toggle.soundFxControllerButton.sprite);
        Assert.Empty(click.played);

        Add<ButtonBackgroundTrigger>("Background", b => b.trigger = toggle).gameObject.SendMessage("OnMouseDown");
        Player.Step();
        Assert.True(GameManager.IsSoundFxActive());
        Assert.Equal("ON", toggle.soundText.text);
        Assert.Same(normal, toggle.soundFxControllerButton.sprite);
        Assert.Single(click.played);
    }

    [Fact]
    public void SoundToggle_LabelIsTurkishAndFollowsALanguageChange()
    {
        SoundFXController toggle = Toggle(new Sprite(), new Sprite(), null);
        toggle.gameObject.SendMessage("OnClick");
        Assert.Equal("OFF", toggle.soundText.text);
        // The language changes after OFF is shown. One frame later the label is expected in
        // Turkish, and the next click shows the Turkish "on" text.
        Application.systemLanguage = SystemLanguage.Turkish;
        Player.Step();
        Assert.Equal("KAPALI", toggle.soundText.text);
        toggle.gameObject.SendMessage("OnClick");
        Assert.Equal("AÇIK", toggle.soundText.text);
    }

    /// <summary>
    /// Each name becomes a child of parent holding a source whose clip has that name, in argument
    /// order. The tests create them before adding the controller to parent.
    /// </summary>
    static AudioSource[] Sources(GameObject parent, params string[] names)
    {
        return names.Select(n =>
        {
            AudioSource s = Obj(n, parent.transform).AddComponent<AudioSource>();
            s.clip = new AudioClip(n, 1f);
            return s;
        }).ToArray();
    }

    [Fact]
    public void VehicleSounds_CrashesTakeTurnsAndHornsMatchTheVehicle()
    {
        GameObject crash = Obj("Crash");
        AudioSource[] crashes = Sources(crash, "C0", "C1", "C2");
        crash.AddComponent<CrashSoundController>();
        GameObject horn = Obj("Horn");
        AudioSource[] horns = Sources(horn, "Car1", "Car2", "Car3", "Bus1", "Bus2");
        horn.AddComponent<HornSoundController>();
        GameObject kuka = Obj("Kuka");
        AudioSource[] kukas = Sources(kuka, "K0", "K1");
        kuka.AddComponent<KukaSoundController>();

        // Three plays are expected to use each crash source once, taking turns. The fourth brings
        // the total to four.
        for (int i = 0; i < 3; i++)
        {
            CrashSoundController.Play();
        }
        Assert.All(crashes, s => Assert.Single(s.played));
        CrashSoundController.Play();
        Assert.Equal(4, crashes.Sum(s => s.played.Count));

        // Play(true) is expected to use only the last two sources, Bus1 and Bus2. Play(false) uses
        // one of the first three.
        for (int i = 0; i < 6; i++)
        {
            HornSoundController.Play(true);
        }
        Assert.Equal(6, horns.Skip(3).Sum(s => s.played.Count));
        HornSoundController.Play(false);
        Assert.Equal(1, horns.Take(3).Sum(s => s.played.Count));
        KukaSoundController.Play();
        Assert.Equal(1, kukas.Sum(s => s.played.Count));
    }

    [Fact]
    public void VehicleSounds_SkidFrictionAndEmptyNosPickAClipOnlyWhenIdle()
    {
        SkidSoundController skid = AddWithSource<SkidSoundController>("Skid", s => s.skidSoundList = Clips("skid", 3));
        FrictionSoundController friction = AddWithSource<FrictionSoundController>("Friction", s => s.frictionSoundList = Clips("friction", 3));
        EmptyNosSound empty = AddWithSource<EmptyNosSound>("Empty", s => s.emptyNosSoundList = Clips("empty", 3));
        // At 0.5 s the 1 s clips are still playing, so the second Play calls must not add a play.
        skid.Play();
        friction.Play();
        empty.Play();
        Player.Run(0.5f);
        skid.Play();
        friction.Play();
        empty.Play();
        Assert.All(new Component[] { skid, friction, empty }, c => Assert.Single(c.audio.played));

        // Stop clears the skid clip and halts friction. By 1.1 s the empty-NOS clip has ended, so
        // a new Play is heard.
        skid.Stop();
        friction.Stop();
        Assert.Null(skid.audio.clip);
        Assert.False(friction.audio.isPlaying);
        Player.Run(0.6f);
        empty.Play();
        Assert.Equal(2, empty.audio.played.Count);
    }

    [Fact]
    public void VehicleSounds_NosStartsLoopsAndEnds()
    {
        AudioClip start = new AudioClip("start", 0.5f);
        AudioClip loop = new AudioClip("loop", 0.5f);
        AudioClip end = new AudioClip("end", 0.5f);
        NOSSoundController nos = AddWithSource<NOSSoundController>("Nos", n =>
        {
            n.startSound = start;
            n.loopSound = loop;
            n.endSound = end;
        });
        // A Play during the 0.5 s start clip is ignored. By 0.6 s the loop clip has taken over,
        // and it keeps playing 2 s later.
        nos.Play();
        nos.Play();
        Assert.Single(nos.audio.played);
        Player.Run(0.6f);
        Assert.Same(loop, nos.audio.clip);
        Player.Run(2f);
        Assert.True(nos.audio.isPlaying);
        // A Play during the loop starts over from start and then loop. Stop switches to end, and
        // the clip is cleared once end finishes, which gives the recorded order start, loop,
        // start, loop, end.
        nos.Play();
        Player.Run(0.6f);
        Assert.Same(loop, nos.audio.clip);
        nos.Stop();
        Assert.Same(end, nos.audio.clip);
        Player.Run(0.6f);
        Assert.Null(nos.audio.clip);
        Assert.Equal(new[] { start, loop, start, loop, end }, nos.audio.played);
    }

    [Fact]
    public void VehicleSounds_PoliceSirenReplaysWhenSilent()
    {
        // The siren plays at activation. SeedFor picks the seed whose next Range(0, 2) draw is 0,
        // so by 1.1 s, past the 0.5 s clip, a second play is expected.
        PoliceNouseController police = AddWithSource<PoliceNouseController>("Police", null, 0.5f);
        Assert.Single(police.audio.played);
        SeedFor(() => UnityEngine.Random.Range(0, 2) == 0);
        Player.Run(1.1f);
        Assert.Equal(2, police.audio.played.Count);
    }

    [Fact]
    public void VehicleSounds_EachRemovesItselfWhenEffectsAreOffAtLoad()
    {
        // With effects off before loading, every listed script is expected to destroy its object
        // within a frame, and the police script also its siren.
        GameManager.SetSoundFxActive(false);
        AudioSource siren = Obj("Siren").AddComponent<AudioSource>();
        List<Component> sounds = new List<Component>
        {
            Add<CrashSoundController>("Crash"), Add<HornSoundController>("Horn"), Add<KukaSoundController>("Kuka"),
            AddWithSource<SkidSoundController>("Skid"), AddWithSource<FrictionSoundController>("Friction"),
            AddWithSource<EmptyNosSound>("Empty"), AddWithSource<NOSSoundController>("Nos"),
            AddWithSource<PoliceNouseController>("Police", p => p.siren = siren),
        };
        Player.Step();
        Assert.All(sounds, s => Assert.True(s.gameObject == null));
        Assert.True(siren == null);
    }

    [Fact]
    public void MenuSounds_ImmediateAndDelayedPlaysShareTheLastSlotFromThree()
    {
        // Index 5 is out of range for three clips, and the last clip (index 2) is expected
        // instead. The play of index 1 delayed by 0.5 s has not happened at 0.48 s but has by 0.54
        // s.
        MenuSounds menu = AddWithSource<MenuSounds>("Menu", m => m.sounds = Clips("menu", 3));
        MenuSounds._Play(0);
        MenuSounds._Play(5);
        MenuSounds._Play(1, 0.5f);
        Assert.Equal(new[] { menu.sounds[0], menu.sounds[2] }, menu.audio.played);
        Player.Run(0.48f);
        Assert.Equal(2, menu.audio.played.Count);
        Player.Run(0.06f);
        Assert.Same(menu.sounds[1], menu.audio.played.Last());
    }

    [Fact]
    public void MenuSounds_PopUpOpeningAndIntroPlayOnlyWithEffectsOn()
    {
        // Creating the popup plays open and disabling it plays close. Opening and intro play once
        // each.
        AudioSource open = Obj("Open").AddComponent<AudioSource>();
        AudioSource close = Obj("Close").AddComponent<AudioSource>();
        open.clip = close.clip = new AudioClip("pop", 1f);
        PopUpSoundPlayer popup = Add<PopUpSoundPlayer>("Popup", p =>
        {
            p.openSound = open;
            p.closeSound = close;
        });
        OpeningSound opening = AddWithSource<OpeningSound>("Opening");
        CarIntroSoundManager intro = AddWithSource<CarIntroSoundManager>("Intro", i => i.clips = Clips("intro", 2));
        intro._PlayAudio(1);
        popup.gameObject.SetActive(false);
        Assert.Single(open.played);
        Assert.Single(close.played);
        Assert.Single(opening.audio.played);
        Assert.Same(intro.clips[1], intro.audio.played.Single());

        // With effects off, re-enabling the popup, another intro call and a fresh opening sound
        // must add no plays.
        GameManager.SetSoundFxActive(false);
        popup.gameObject.SetActive(true);
        intro._PlayAudio(0);
        Assert.Single(open.played);
        Assert.Single(intro.audio.played);
        Assert.Empty(AddWithSource<OpeningSound>("Opening").audio.played);
    }

    /// <summary>
    /// Builds a vehicle with top speed 40 and full throttle, placed at index 1 in dolmusList to
    /// match the saved driver 1. The engine reaches the selector through dolmusController.
    /// </summary>
    static SoundController Engine(out SimpleCarController car, out DolmusSelection selector)
    {
        GameObject vehicle = Obj("Vehicle");
        vehicle.AddComponent<Rigidbody>();
        car = vehicle.AddComponent<SimpleCarController>();
        car.topSpeed = 40f;
        car.throttle = 1f;
        GameObject[] vehicles = { Obj("Other"), vehicle };
        PlayerPrefs.SetInt(GameManager.selectedDriverString, 1);
        SoundController engine = null;
        // The engine sound wakes first, while the selector is still being built.
        selector = Add<DolmusSelection>("DolmusSelector", d =>
        {
            d.dolmusList = vehicles;
            engine = Add<SoundController>("Engine", s =>
            {
                s.dolmusController = d;
                // All four layers share one clip at full volume. The test expects four looping,
                // playing sources among the engine's children.
                s.D = s.E = s.F = s.K = new AudioClip("engine", 1f);
                s.DVolume = s.EVolume = s.FVolume = s.KVolume = 1f;
            }, vehicle.transform);
        });
        return engine;
    }

    [Fact]
    public void EngineSound_LayersFollowSpeedAndAGearChangeSweeps()
    {
        SimpleCarController car;
        DolmusSelection selector;
        SoundController engine = Engine(out car, out selector);
        AudioSource[] layers = engine.GetComponentsInChildren<AudioSource>();
        Assert.Equal(4, layers.Length);
        Assert.All(layers, l => Assert.True(l.isPlaying && l.loop));

        car.rigidbody.velocity = new Vector3(0, 0, 4);
        Player.Step();
        // This mirrors the formula under test: 4·sin(0.05·π/2) ≈ 0.314, so the expected pitch is
        // Lerp(0.3, 2.2, 0.314) ≈ 0.896.
        float gearFactor = 4f * Mathf.Sin(0.05f * Mathf.PI * 0.5f);
        Assert.All(layers, l => Assert.Equal(Mathf.Lerp(0.3f, 2.2f, gearFactor), l.pitch, 3));
        Assert.Equal(0.05f, layers[3].volume, 3);

        // In gear 1 the low end rises to 0.7, giving about 1.171. After 0.2 s the sweep is
        // expected to reach 0.5.
        car.gear = 1;
        Player.Step();
        Assert.Equal(Mathf.Lerp(0.7f, 2.2f, gearFactor), layers[0].pitch, 3);
        Player.Run(0.2f);
        Assert.Equal(0.5f, layers[0].pitch, 3);
    }

    [Fact]
    public void Music_PlaysTheDriversClipsKeepsEveryOtherChangeAndEnds()
    {
        // Driver 2 uses kralMusic, with 10 s clips, and all other lists are empty. By 20.1 s two
        // plays of the same clip are recorded, and by 40.1 s three.
        PlayerPrefs.SetInt(GameManager.selectedDriverString, 2);
        AudioClip[] none = new AudioClip[0];
        MusicController music = AddWithSource<MusicController>("Music", m =>
        {
            m.gencoMusic = m.dayiMusic = m.neboMusic = m.abiMusic = m.ramazanMusic = none;
            m.kralMusic = Clips("kral", 2, 10f);
            m.endingMusic = Clips("ending", 5);
        });
        Assert.Contains(music.audio.clip, music.kralMusic);
        Assert.True(music.audio.loop);
        Player.Run(20.1f);
        Assert.Equal(2, music.audio.played.Count);
        Assert.Same(music.audio.played[0], music.audio.played[1]);
        Player.Run(20f);
        Assert.Equal(3, music.audio.played.Count);

        // EndMusic is expected to switch to endingMusic[2]. After 41 s one more play is recorded.
        music.EndMusic();
        Assert.Same(music.endingMusic[2], music.audio.clip);
        Player.Run(41f);
        Assert.Equal(4, music.audio.played.Count);
    }

    [Fact]
    public void Music_StarterMutesAndControllerLeavesWhenMusicIsOff()
    {
        // Without a saved setting the starter plays. With musicActive set to 0 it mutes and plays
        // nothing, and a MusicController destroys itself within a frame.
        Assert.True(AddWithSource<MusicStarter>("On").audio.isPlaying);
        PlayerPrefs.SetInt("musicActive", 0);
        MusicStarter off = AddWithSource<MusicStarter>("Off");
        Assert.True(off.audio.mute);
        Assert.Empty(off.audio.played);
        MusicController music = AddWithSource<MusicController>("Music");
        Player.Step();
        Assert.True(music == null);
    }

    WomanVocalsResources Vocals()
    {
        return Add<WomanVocalsResources>("Vocals", v => v.vocalAudioSource = Obj("Voice").AddComponent<AudioSource>());
    }

    [Fact]
    public void CoinSounds_ClimbWhileCollectingAndStepDownWhenFlushed()
    {
        WomanVocalsResources vocals = Vocals();
        CoinSoundController coins = AddWithSource<CoinSoundController>("Coins", c =>
        {
            c.sounds = Clips("coin", 5, 0.01f);
            c.womenVocalsResources = vocals;
        });
        // AddCoinSound(true) plays coin 0 and one vocal line whose name ends in k. Two more adds
        // climb to coins 1 and 2.
        coins.AddCoinSound(true);
        Player.Step();
        Assert.Equal(new[] { coins.sounds[0] }, coins.audio.played);
        Assert.EndsWith("k", vocals.vocalAudioSource.played.Single().name);
        coins.AddCoinSound(false);
        coins.AddCoinSound(false);
        Player.Run(0.04f);
        // The flush steps back down 2, 1, 0 within 0.2 s with no new vocal line.
        coins.FlushCoinSound();
        Player.Step();
        Assert.Equal(3, coins.audio.played.Count);
        Player.Run(0.2f);
        Assert.Equal(new[] { 0, 1, 2, 2, 1, 0 }, coins.audio.played.Select(c => Array.IndexOf(coins.sounds, c)));
        Assert.Single(vocals.vocalAudioSource.played);

        // WasteCoins resets the climb, so the next add starts again at coin 0.
        coins.AddCoinSound(false);
        coins.WasteCoins();
        coins.AddCoinSound(false);
        Player.Step();
        Assert.Same(coins.sounds[0], coins.audio.played.Last());
    }

    /// <summary>
    /// Plays lines until one repeats; the lines heard before it are the whole set.
    /// </summary>
    static List<string> PlayUntilRepeat(AudioSource source, Action play, List<string> heard)
    {
        // Stops at the first repeat and still appends it, so heard ends with a duplicate. Waiting
        // 1.7 s between lines lets each line finish.
        while (true)
        {
            play();
            string line = source.played.Last().name;
            if (heard.Contains(line))
            {
                heard.Add(line);
                return heard;
            }
            heard.Add(line);
            Player.Run(1.7f);
        }
    }

    [Fact]
    public void PassengerVocals_OrderResumesOnTheNextLoadAndIsReshuffledAfterTheLastLine()
    {
        // Three lines are taken from the first instance, all under Audio/Yolcu_1/. Destroying it
        // partway saves flag 0, so the next instance resumes the same order.
        WomanVocalsResources first = Vocals();
        List<string> heard = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            first.Play(false);
            heard.Add(first.vocalAudioSource.played.Last().name);
            Player.Run(1.7f);
        }
        Assert.All(heard, line => Assert.StartsWith("Audio/Yolcu_1/", line));
        UnityEngine.Object.Destroy(first.gameObject);
        Player.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("passangerVocalsWillBeShuffledStringMale1"));

        // The remaining lines complete the set, and the repeat is expected to be the first line
        // heard. Destroying the instance afterwards saves flag 1.
        WomanVocalsResources second = Vocals();
        PlayUntilRepeat(second.vocalAudioSource, () => second.Play(false), heard);
        Assert.Equal(heard[0], heard.Last());
        Assert.Equal(heard.Count - 1, heard.Distinct().Count());
        UnityEngine.Object.Destroy(second.gameObject);
        Player.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("passangerVocalsWillBeShuffledStringMale1"));
    }

    [Fact]
    public void PassengerVocals_WomenVocalsKeepTheirOrderInTheirStringFormat()
    {
        // After one line the instance is destroyed and reloaded. Six entries with five distinct
        // ones, ending on the first line, show that the order carried over between loads.
        AudioClip[] lines = Clips("line", 5);
        Func<WomenVocals> load = () => Add<WomenVocals>("Women", w =>
        {
            w.vocals = lines;
            w.vocalAudioSource = Obj("Voice").AddComponent<AudioSource>();
        });
        WomenVocals first = load();
        first.Play();
        List<string> heard = new List<string> { first.vocalAudioSource.played.Last().name };
        UnityEngine.Object.Destroy(first.gameObject);
        Player.Step();

        WomenVocals second = load();
        PlayUntilRepeat(second.vocalAudioSource, second.Play, heard);
        Assert.Equal(new[] { 6, 5 }, new[] { heard.Count, heard.Distinct().Count() });
        Assert.Equal(heard[0], heard.Last());
    }

    [Fact]
    public void PassengerVocals_NearMissWaitsForSilenceAndACrashCutsIn()
    {
        // Two near-miss clips are given, but six are expected after setup. A second near miss
        // while one is playing is skipped, and a crash line replaces the current clip.
        DolmuscuSound voice = AddWithSource<DolmuscuSound>("Voice", d =>
        {
            d.nearMissVocals = Clips("near", 2);
            d.crashVocals = Clips("crash", 2);
        });
        Assert.Equal(6, voice.nearMissVocals.Length);
        voice.Play(false);
        voice.Play(false);
        Assert.Single(voice.audio.played);
        voice.Play(true);
        Assert.StartsWith("crash", voice.audio.clip.name);
        Assert.Equal(2, voice.audio.played.Count);
    }

    [Fact]
    public void PauseResumeAndEnd_ResumeUnpausesAndHidesItsMenu()
    {
        // Adding ResumeGame under a paused menu is expected to restore time scale 1, clear the
        // pause flag and hide both the component's object and the menu.
        GameObject menu = Obj("PauseMenu");
        Time.timeScale = 0f;
        GameManager.isGamePaused = true;
        ResumeGame resume = Add<ResumeGame>("Resume", null, menu.transform);
        Assert.False(resume.gameObject.activeSelf);
        Assert.False(menu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameManager.isGamePaused);
    }

    [Fact]
    public void PauseResumeAndEnd_RestartScreenEndsTheRun()
    {
        SimpleCarController car;
        DolmusSelection selector;
        SoundController engine = Engine(out car, out selector);
        AudioSource motorStop = Obj("MotorStop").AddComponent<AudioSource>();
        motorStop.clip = new AudioClip("stop", 1f);
        MusicController music = AddWithSource<MusicController>("Music", m =>
        {
            m.gencoMusic = m.kralMusic = m.neboMusic = m.abiMusic = m.ramazanMusic = new AudioClip[0];
            m.dayiMusic = Clips("dayi", 1, 10f);
            m.endingMusic = Clips("ending", 5);
        });
        GameObject continueScreen = Obj("Continue");
        EndGamePopUpScript endGame = Obj("EndGame").AddComponent<EndGamePopUpScript>();
        // Recording starts and the Flurry events are cleared, so the assertions see only what
        // RestartScreen does at activation.
        EveryplayHandler.StartRecording();
        Flurry.events.Clear();

        // On activation the test expects recording to stop and the continue screen to hide. The
        // end popup is flagged for restart, the motor-stop sound plays once, ending clip 1 is
        // loaded, and the engine and car sources are disabled. Two events are logged in order: the
        // first with six parameters, the second with skipped "False".
        Add<RestartScreen>("Restart", r =>
        {
            r.continueScreen = continueScreen;
            r.endGame = endGame;
            r.motorStopSound = motorStop;
            r.musicController = music;
            r.dolmusSelector = selector;
        });
        Assert.Equal("StopRecording", Everyplay.calls.Last());
        Assert.False(continueScreen.activeSelf);
        Assert.True(endGame.isRestartRace);
        Assert.Single(motorStop.played);
        Assert.Same(music.endingMusic[1], music.audio.clip);
        Assert.False(engine.enabled);
        Assert.All(car.GetComponentsInChildren<AudioSource>(), s => Assert.False(s.enabled));
        Assert.Equal(new[] { GameManager.restartScreenEvent, GameManager.continueScreenEvent }, Flurry.events.Select(e => e.Key));
        Assert.Equal(6, Flurry.events[0].Value.Count);
        Assert.Equal("False", Flurry.events[1].Value[GameManager.isSkippedString]);
    }
}
