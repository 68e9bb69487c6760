/*
 * Plays the example's scenes through Program.Command and the engine, then checks printed console
 * lines and the objects' state. The constructor, which xUnit runs before every test, points
 * Console at a fresh writer and resets PlayerPrefs, the Constants fields, the headlight flag and
 * the scene builders, so no test sees another's output or choices. Load and Race finish a scene
 * load with one frame; Click sends command lines, Find and Script look things up in the current
 * scene, and Count counts printed lines by prefix.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test for each thing a player does, then the rules they rest on, played through the example's
// scenes and commands. The engine's state is shared: this one class runs its tests one at a time.
public class GameTests
{
    readonly StringWriter screen = new StringWriter();

    public GameTests()
    {
        Console.SetOut(screen);
        PlayerPrefs.DeleteAll();
        // These statics outlive scenes and tests; fixed values such as the name "xyz" keep each
        // test apart from the one before.
        Constants.levelComplete = false;
        Constants.PlayerName = "xyz";
        CarHeadLights.headLights = false;
        Scenes.Register();
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // LoadScene only marks the scene pending; this frame builds it, wakes its scripts, then
        // runs Start and the first Update.
        Engine.Frame();
    }

    static void Race(int raceType, int laps, int opponents)
    {
        Constants.levelSelected = 2;
        PlayerPrefs.SetInt("RaceType", raceType);
        PlayerPrefs.SetInt("Laps", laps);
        PlayerPrefs.SetInt("Opponents", opponents);
        Load("GamePlay");
    }

    static void Click(params string[] lines) => Array.ForEach(lines, Program.Command);
    static string[] Times(int count, string line) => Enumerable.Repeat(line, count).ToArray();
    static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
    static bool Shown(string name) => Find(name).activeSelf;
    /// <summary>
    /// Destroyed components convert to false and are passed over; First throws when no live T
    /// exists.
    /// </summary>
    static T Script<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c);
    static MenuScript.MenuState State => Script<MenuScript>().menuState;
    static T Background<T>() where T : Component => Find("MainMenuBg").GetComponent<T>();
    static string Field(string name) => Find(name).GetComponent<InputField>().text;
    /// <summary>
    /// Counts lines from this test only; echo lines begin with "&gt; ", so prefixes such as "sound"
    /// never match a command's echo.
    /// </summary>
    int Count(string start) => screen.ToString().Split('\n').Count(line => line.StartsWith(start));

    [Fact]
    public void SplashPlaysTheMovieThenLoadsTheMainMenuAfterOneSecond()
    {
        Load("Splash");
        Click("wait 0.9");
        // Load plus wait 0.9 runs 1 + 54 frames, just under a second, so the movie has played once
        // and no load has happened; the next 12 frames pass the second and complete the MainMenu
        // load.
        Assert.Equal((1, 0), (Count("movie DSSSPLASH.mp4"), Count("scene MainMenu")));
        Click("wait 0.2");
        Assert.True(Script<_UIManagerMainMenu>());
    }

    [Fact]
    public void MainMenuOpensOnTheIntroWithTheFirstLevelSelected()
    {
        Load("MainMenu");
        // With no stored unlock count, the menu stores 1 and selects level 1, showing its
        // highlight and hiding its lock.
        Assert.Equal((1, 1, true, false), (PlayerPrefs.GetInt(Constants.LastLevelUnLock), Constants.levelSelected, Shown("Level1Highlight"), Shown("Level1Lock")));
        Assert.False(Shown("LoadingScreen") || Shown("CarSelection"));
        Assert.True(Background<Image>().enabled && Background<Animation>().isPlaying);
        Assert.Equal((1, 1), (Count("ad: banner 0"), Count("ad: interstitial 0")));
    }

    [Fact]
    public void StoredUnlockCountOfThreeClearsLevelsOneToThreeAndHighlightsLevelThreeAlone()
    {
        PlayerPrefs.SetInt(Constants.LastLevelUnLock, 3);
        Load("MainMenu");
        Assert.Equal(new[] { false, false, false, false, true, false },
            new[] { "Level1Highlight", "Level1Lock", "Level2Highlight", "Level2Lock", "Level3Highlight", "Level3Lock" }.Select(Shown));
        Assert.Equal(3, Constants.levelSelected);
    }

    [Fact]
    public void AfterAFinishedLevelTheMenuOpensCarSelectionAtOnceAndClearsTheFlag()
    {
        Constants.levelComplete = true;
        Load("MainMenu");
        Engine.Frame();
        Assert.True(Shown("CarSelection"));
        Assert.False(Background<Image>().enabled || Background<Animation>().isPlaying);
        Assert.False(Constants.levelComplete);
    }

    [Fact]
    public void PlayReversesTheIntroAndShowsCarSelectionHalfASecondLater()
    {
        Load("MainMenu");
        Click("OnPlay");
        var intro = Background<Animation>()["Intro"];
        Assert.Equal((-1f, 1.5f), (intro.speed, intro.time));
        Assert.True(Background<Animator>().GetBool("Fade") && Shown("CarSelectionBg"));
        Assert.False(Shown("PrivacyPolicyButton") || Shown("CarSelection"));
        // Canvas order drops from 1 to -1, and the click plays exactly one button sound.
        Assert.Equal((-1, MenuScript.MenuState.CarSelection, 1), (Script<Canvas>().sortingOrder, State, Count("sound Button")));
        Click("wait 0.5");
        Assert.True(Shown("CarSelection"));
    }

    [Fact]
    public void BackToMainMenuRestoresTheIntro()
    {
        Load("MainMenu");
        Click("OnPlay", "wait 0.5", "OnBackToMainMenu");
        Assert.True(Background<Image>().enabled && Shown("PrivacyPolicyButton"));
        Assert.False(Shown("CarSelection") || Background<Animator>().GetBool("Fade"));
        Assert.Equal(1, Background<Animation>()["Intro"].speed);
        Assert.Equal((1, MenuScript.MenuState.Main), (Script<Canvas>().sortingOrder, State));
    }

    [Fact]
    public void SettingsTakeThePlayerNameAndStoreItOnClose()
    {
        Load("MainMenu");
        Click("OnSetting");
        Assert.True(Shown("SettingDialogue") && Background<Animator>().GetBool("Setting"));
        Assert.Equal(MenuScript.MenuState._Settings, State);
        // Command splits only once, so the name arrives as "Alice Smith" with its space.
        Click("SetPlayerName Alice Smith", "OnSettingBack");
        Assert.Equal(("Alice Smith", "Alice Smith"), (Constants.PlayerName, PlayerPrefs.GetString("PlayerName")));
        Assert.Equal((false, MenuScript.MenuState.Main), (Background<Animator>().GetBool("Setting"), State));
    }

    [Fact]
    public void NextFontWrapsAfterTheLastAndPrevFontStopsAtTheFirst()
    {
        Load("MainMenu");
        var text = Find("FontText").GetComponent<Text>();
        // With three fonts, NextFont from index 2 wraps to 0, while PrevFont at 0 stays at 0; the
        // stored "font" key follows each step.
        foreach (var (click, font) in new[] { ("NextFont", 1), ("NextFont", 2), ("NextFont", 0), ("PrevFont", 0), ("NextFont", 1), ("PrevFont", 0) })
        {
            Click(click);
            Assert.Equal((Scenes.Fonts[font], font), (text.font, PlayerPrefs.GetInt("font")));
        }
    }

    [Fact]
    public void MoreAppsAndRateUsOpenTheStorePages()
    {
        Load("MainMenu");
        Click("OnMoreApps", "OnRateUs");
        Assert.Equal((2, 2), (Count("open https://play.google.com/store/apps/"), Count("sound Button")));
    }

    [Fact]
    public void TrackSelectionOpensAndGoesBackToCarSelection()
    {
        Load("MainMenu");
        Click("OnTrackSelection");
        Assert.Equal((true, MenuScript.MenuState.TrackSelection), (Shown("TrackSelection"), State));
        Click("OnTrackBack");
        Assert.Equal((false, true, MenuScript.MenuState.CarSelection), (Shown("TrackSelection"), Shown("CarSelectionBg"), State));
    }

    [Fact]
    public void RaceTypeLapsAndOpponentsStayInTheirBoundsAndEachClickSounds()
    {
        Load("MainMenu");
        Click("PrevRaceType");
        Assert.True(string.IsNullOrEmpty(Field("RaceTypeField")));
        // Select is lazy: the clicks run while Assert.Equal reads the sequence, one per element.
        // OnTrackSelection shows "Circuit", four NextRaceType clicks reach "Checkpoint", and the
        // fifth leaves it there.
        var shown = Times(5, "NextRaceType").Prepend("OnTrackSelection").Select(click => { Click(click); return Field("RaceTypeField"); });
        Assert.Equal(new[] { "Circuit", "Lap KO", "Time Trial", "Speed Trap", "Checkpoint", "Checkpoint" }, shown);
        // Six AddLap clicks end at 6 laps and six AddOpponent clicks end at 8 opponents.
        Click(Times(6, "AddLap").Concat(Times(6, "AddOpponent")).ToArray());
        Assert.Equal(("6", "8"), (Field("LapField"), Field("OpponentField")));
        // Six MinusLap clicks from 6 and nine MinusOpponent clicks from 8 stop at the floors 1 and
        // 0.
        Click(Times(6, "MinusLap").Concat(Times(9, "MinusOpponent")).ToArray());
        Assert.Equal(("1", "0"), (Field("LapField"), Field("OpponentField")));
        // Every click sounds once: PrevRaceType 1, OnTrackSelection 1, five NextRaceType, 12 adds
        // and 15 minus clicks make 1 + 1 + 5 + 12 + 15 = 34.
        Assert.Equal(34, Count("sound Button"));
    }

    [Fact]
    public void LevelSelectionHighlightsAndSelectsOnlyTheChosenLevel()
    {
        Load("MainMenu");
        Click("OnTrackselectPlay");
        // Opening level selection asks once for interstitial placement 2.
        Assert.Equal((true, 1), (Shown("LevelSelection"), Count("ad: interstitial 2")));
        Click("OnLevelSelected 2");
        Assert.Equal((false, true, false, 2), (Shown("Level1Highlight"), Shown("Level2Highlight"), Shown("Level3Highlight"), Constants.levelSelected));
        Click("OnLevelSelectionBack");
        Assert.False(Shown("LevelSelection"));
    }

    [Fact]
    public void LevelSelectionPlayStoresTheChoicesLoadsTheRaceAndTheMenuStopsListening()
    {
        Load("MainMenu");
        var events = Script<_EventManager>();
        var menu = Script<MenuScript>();
        // One NextRaceType, one AddLap and one MinusOpponent leave race type, laps and opponents
        // at 2 each, which LevelSelectionPlay stores before the load.
        Click("OnTrackSelection", "NextRaceType", "AddLap", "MinusOpponent", "OnLevelSelectionPlay");
        string output = screen.ToString();
        // Engine.Load reports the old scene before printing the new scene's line, so the loading
        // screen shows up earlier in the output.
        Assert.InRange(output.IndexOf("LoadingScreen: shown"), 0, output.IndexOf("scene GamePlay loaded"));
        Assert.Equal((2, 2, 2), (PlayerPrefs.GetInt("RaceType"), PlayerPrefs.GetInt("Laps"), PlayerPrefs.GetInt("Opponents")));
        Assert.True(Script<RaceManager>());
        // Raising Play after the load leaves the old menu state at TrackSelection, so the old menu
        // no longer reacts to the event.
        events.OnPlay();
        Assert.Equal(MenuScript.MenuState.TrackSelection, menu.menuState);
    }

    [Theory]
    [InlineData(2, 1, 3, "Laps3")]
    [InlineData(2, 1, 0, null)]
    [InlineData(3, 1, 3, "FinishPoint")]
    [InlineData(1, 3, 8, "Laps3")]
    public void RaceSetUpActivatesTheSelectedLevelAndItsLapObject(int raceType, int laps, int opponents, string lapObject)
    {
        Race(raceType, laps, opponents);
        // Only levels, laps and the finish point have names ending in a digit or equal to
        // FinishPoint; in creation order level objects come before lap objects.
        var active = Engine.Objects.Where(o => o.activeSelf && (char.IsDigit(o.name[^1]) || o.name == "FinishPoint")).Select(o => o.name);
        Assert.Equal(new[] { "Level2", lapObject }.Where(name => name != null), active);
    }

    [Fact]
    public void EachHeadLightClickFlipsTheLights()
    {
        Race(1, 1, 0);
        Click("HeadLightOnOff");
        Assert.True(Shown("HeadLights"));
        Click("HeadLightOnOff");
        Assert.False(Shown("HeadLights"));
    }

    [Fact]
    public void PlayerNameLabelUsesTheStoredFontAndShowsTheName()
    {
        PlayerPrefs.SetInt("font", 2);
        Constants.PlayerName = "Alice";
        Race(1, 1, 0);
        var label = Find("PlayerNameLabel");
        var text = label.GetComponent<TextMesh>();
        Assert.Equal((Scenes.Fonts[2], "Red", "Alice"), (text.font, label.GetComponent<MeshRenderer>().material.name, text.text));
    }

    [Fact]
    public void ShowroomCarDrivesInStopsPastPointThreeAndGoesBackWhenHidden()
    {
        Load("MainMenu");
        Transform car = Find("Car").transform, front = Find("WheelFront").transform, back = Find("WheelBack").transform;
        Click("OnPlay", "wait 0.5");
        var (x, wheels) = (car.position.x, (front.rotation, back.rotation));
        Engine.Frame();
        // One frame after the wait moves the car 0.02 in x and turns both wheels.
        Assert.Equal(new Vector3(x + 0.02f, 0, 0).ToString(), car.position.ToString());
        Assert.True(front.rotation.x != wheels.Item1.x && back.rotation.x != wheels.Item2.x);
        Click("wait 1");
        x = car.position.x;
        Engine.Frame();
        // A second later the car is past x 0.3, and a further frame leaves it where it is.
        Assert.True(x > 0.3f && car.position.x == x);
        Click("OnBackToMainMenu");
        Assert.Equal(new Vector3(-0.3f, 0, 0).ToString(), car.position.ToString());
    }

    [Fact]
    public void SkySpinsAndStaysDayUntilFiveSecondsThenBlendsTowardEvening()
    {
        // The engine clock is static and keeps running across tests, so the angle is measured from
        // this test's start.
        float start = Time.time;
        Race(1, 1, 0);
        Click("wait 4.9");
        // The sun's rotation equals 20 degrees about y for each elapsed second.
        Assert.Equal(Quaternion.Euler(Vector3.up * 20 * (Time.time - start)).ToString(), Find("Sun").transform.rotation.ToString());
        // At 4.9 s the skybox still has Day's red 0.5 and blue 1.
        Assert.Equal((0.5f, 1f), (RenderSettings.skybox.color.r, RenderSettings.skybox.color.b));
        Click("wait 0.2");
        float r = RenderSettings.skybox.color.r;
        Engine.Frame();
        // One frame adds the red gap 0.5 (Day 0.5 to Evening 1) times 0.5 times one frame's 1/60
        // s, about 0.0042.
        Assert.Equal(r + 0.5f * 0.5f / 60, RenderSettings.skybox.color.r, 4);
        Click("wait 2");
        Assert.Equal(0.2f, RenderSettings.skybox.color.b, 4);
    }

    [Fact]
    public void MenuButtonsPlayTheButtonClipOnlyWhileASoundManagerIsInTheScene()
    {
        Load("MainMenu");
        var menu = Script<MenuScript>();
        Click("AddLap");
        Assert.Equal(1, Count("sound Button"));
        Race(1, 1, 0);
        // GamePlay has no SoundManager and the menu's one was destroyed by the load, so the stored
        // menu script plays nothing.
        menu.PlayButtonSFX();
        Assert.Equal(1, Count("sound Button"));
    }
}
