// The three scenes, built in code as the editor would load them: the game's scripts with their
// inspector fields set, on blank placeholder art (plain-coloured materials, named fonts and clips).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// One shared array: ChangeFont and PlayerName both receive it, and the tests compare fonts
    /// against its elements by reference.
    /// </summary>
    public static readonly Font[] Fonts = { new Font { name = "Regular" }, new Font { name = "Bold" }, new Font { name = "Italic" } };

    public static void Register()
    {
        // Engine.Load looks the pending name up here, so these keys must match every name given to
        // LoadScene, including SplashScreenManager.sceneName and MenuScript.raceSceneName.
        Engine.SceneBuilders["Splash"] = Splash;
        Engine.SceneBuilders["MainMenu"] = MainMenu;
        Engine.SceneBuilders["GamePlay"] = GamePlay;
    }

    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent?.transform);
        // Scripts added while a scene is built are not woken; after building, Engine.Load wakes
        // only objects that are still active, so scripts on an object created hidden get Awake
        // when it is first shown.
        o.SetActive(active);
        return o;
    }

    static GameObject[] Hidden(string name, int count) => Enumerable.Range(1, count).Select(i => New(name + i, null, false)).ToArray();

    static Material Paint(string name, float r, float g, float b) => new Material { name = name, color = new Color(r, g, b) };

    static void Splash()
    {
        New("SplashScreen").AddComponent<SplashScreenManager>().sceneName = "MainMenu";
    }

    static void MainMenu()
    {
        var canvas = New("MainMenuCanvas");
        var ui = New("UIManager").AddComponent<_UIManagerMainMenu>();
        ui.mainMenuCanvas = canvas.AddComponent<Canvas>();
        ui.mainMenuCanvas.sortingOrder = 1;
        ui.MainMenuBg = New("MainMenuBg", canvas);
        ui.MainMenuBg.AddComponent<Image>();
        // The tests look the state up by "Intro" and expect a reversed intro to start at time 1.5,
        // this length.
        ui.MainMenuAnimClip = new AnimationClip { name = "Intro", length = 1.5f };
        ui.MainMenuBg.AddComponent<Animation>().clip = ui.MainMenuAnimClip;
        ui.MainMenuBg.AddComponent<Animator>();
        ui.privacyPolicyButton = New("PrivacyPolicyButton", canvas);

        // The dialogue starts hidden, but FontText under it is itself active, and the engine
        // checks only an object's own flag, so ChangeFont starts and updates from the first frame.
        ui.settingDialogue = New("SettingDialogue", canvas, false);
        var fontText = New("FontText", ui.settingDialogue);
        fontText.AddComponent<Text>().text = "Player name";
        fontText.GetComponent<Text>().font = Fonts[0];
        fontText.AddComponent<ChangeFont>().fontArray = Fonts;

        ui.carSelectionBg = New("CarSelectionBg", null, false);
        ui.carSelection = New("CarSelection");
        var showroom = ui.carSelection.AddComponent<CarRotation>();
        showroom.car = New("Car", ui.carSelection);
        showroom.LF = New("WheelFront", showroom.car);
        showroom.LB = New("WheelBack", showroom.car);
        // The showroom car starts at x -0.3, turned 90 degrees about y; the tests expect it back
        // here once the menu returns to the main screen.
        showroom.car.transform.position = new Vector3(-0.3f, 0, 0);
        showroom.car.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        showroom.Speed = 0.01f;

        ui.trackSelection = New("TrackSelection", null, false);
        var menu = New("MenuManager");
        ui.menuManagerScript = menu.AddComponent<MenuScript>();
        ui.menuManagerScript.raceSceneName = "GamePlay";
        var raceType = menu.AddComponent<Menu_RaceTypeSelection>();
        // The three fields sit under TrackSelection, which starts hidden; the tests read race
        // type, laps and opponents back from their text.
        raceType.raceTypeField = New("RaceTypeField", ui.trackSelection).AddComponent<InputField>();
        raceType.lapField = New("LapField", ui.trackSelection).AddComponent<InputField>();
        raceType.opponentField = New("OpponentField", ui.trackSelection).AddComponent<InputField>();

        ui.LevelSelectionBg = New("LevelSelection", null, false);
        // Each level gets children named from it, such as Level2Highlight and Level2Lock.
        ui.Levels = Enumerable.Range(1, 3).Select(i => New("Level" + i, ui.LevelSelectionBg)).ToArray();
        foreach (var level in ui.Levels)
        {
            New(level.name + "Highlight", level);
            New(level.name + "Lock", level);
        }
        ui.LoadingScreen = New("LoadingScreen");

        New("EventManager").AddComponent<_EventManager>();
        var sound = New("SoundManager");
        sound.AddComponent<AudioSource>();
        // The only clip is named "Button", the name MenuScript.PlayButtonSFX asks for; PlaySound
        // matches by name, so any other name plays nothing.
        sound.AddComponent<SoundManager>().sounds = new[] { new AudioClip { name = "Button" } };
    }

    static void GamePlay()
    {
        New("RaceManager").AddComponent<RaceManager>();
        var levels = New("LevelManager").AddComponent<GamePlayLevelManager>();
        levels.LevelArray = Hidden("Level", 3);
        levels.lapArray = Hidden("Laps", 8);
        // Levels, laps and the finish point all start hidden; the tests expect the race set-up to
        // show only the chosen level and at most one of the others.
        levels.timeTrialFiniashPoint = New("FinishPoint", null, false);

        var car = New("PlayerCar");
        car.AddComponent<CarHeadLights>().HeadLights = New("HeadLights", car, false);

        var label = New("PlayerNameLabel", car);
        label.AddComponent<TextMesh>();
        label.AddComponent<MeshRenderer>();
        var playerName = label.AddComponent<PlayerName>();
        playerName.fontArray = Fonts;
        // One material per font, in the order of Fonts; with stored font 2 the tests expect the
        // label's material to be "Red".
        playerName.fontMaterial = new[] { Paint("White", 1, 1, 1), Paint("Gold", 1, 0.8f, 0), Paint("Red", 1, 0, 0) };

        // The skybox gets its own material; the three painted ones below are colours the tests see
        // it take, starting from Day's red 0.5 and blue 1.
        RenderSettings.skybox = new Material { name = "Skybox" };
        var sky = New("Sun").AddComponent<DayNightTransition>();
        sky.skyBoxDay = Paint("Day", 0.5f, 0.8f, 1);
        sky.skyBoxEvening = Paint("Evening", 1, 0.5f, 0.2f);
        sky.skyBoxNight = Paint("Night", 0, 0, 0.2f);
    }
}
