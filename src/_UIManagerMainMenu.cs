/*
 * Drives the main menu screens by reacting to events raised through _EventManager while enabled.
 * Each handler toggles panels, background animations and MenuScript.menuState, usually after a
 * button sound that plays only when a SoundManager instance exists. Start seeds the unlocked-level
 * count, marks levels, and either opens the menu normally or jumps straight to car selection when
 * Constants.levelComplete is set. Selections are shared through static Constants fields:
 * LevelSelected writes levelSelected for the gameplay scene, SetPlayerName writes PlayerName, and
 * SettingBack saves it to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class _UIManagerMainMenu : MonoBehaviour
{
    public GameObject MainMenuBg;

    /// <summary>
    /// Legacy Animation on MainMenuBg, used to play MainMenuAnimClip forward or in reverse;
    /// animator drives the Fade and Setting parameters on the same object.
    /// </summary>
    Animation anim;
    public AnimationClip MainMenuAnimClip;

    Animator animator;

    public Canvas mainMenuCanvas;

    public GameObject settingDialogue;
    public GameObject carSelection;

    public GameObject trackSelection;

    public MenuScript menuManagerScript;
    public GameObject carSelectionBg;
    public GameObject LevelSelectionBg;

    public GameObject LoadingScreen;
    /// <summary>
    /// One entry per level, indexed level − 1; child 0 marks the selected level and child 1 is
    /// hidden on every unlocked level.
    /// </summary>
    public GameObject[] Levels;

    public GameObject exitDialogue;

    public GameObject privacyPolicyButton;

    /// <summary>
    /// Each handler added here is removed in OnDisable, so the menu reacts to events only while it
    /// is enabled.
    /// </summary>
    void OnEnable()
    {
        //Subscribe to Events
        _EventManager.Play += Play;
        _EventManager.MoreApps += MoreApps;
        _EventManager.RateUs += RateUs;
        _EventManager.BackToMainMenu += BackToMainMenu;

        _EventManager.Setting += Setting;
        _EventManager.SettingBack += SettingBack;


        _EventManager.TrackBack += TrackBack;
        _EventManager.TrackSelection += TrackSelection;
        _EventManager.TrackselectPlay += TrackselectPlay;

        _EventManager.LevelSelected += LevelSelected;
        _EventManager.LevelSelectionBack += LevelSelectionBack;
        _EventManager.LevelSelectionPlay += LevelSelectionPlay;

    }
    void OnDisable()
    {

        //UnSubscribe to Events
        _EventManager.Play -= Play;
        _EventManager.MoreApps -= MoreApps;
        _EventManager.RateUs -= RateUs;
        _EventManager.BackToMainMenu -= BackToMainMenu;

        _EventManager.Setting -= Setting;
        _EventManager.SettingBack -= SettingBack;

        _EventManager.TrackBack -= TrackBack;
        _EventManager.TrackSelection -= TrackSelection;
        _EventManager.TrackselectPlay -= TrackselectPlay;

        _EventManager.LevelSelected -= LevelSelected;
        _EventManager.LevelSelectionBack -= LevelSelectionBack;
        _EventManager.LevelSelectionPlay -= LevelSelectionPlay;

    }

    /// <summary>
    /// Shows ad banner 0 as soon as the object wakes.
    /// </summary>
    void Awake()
    {
        ConsoliAds.Instance.ShowBanner(0);
    }
    // Start is called before the first frame update
    void Start()
    {
        animator = MainMenuBg.GetComponent<Animator>();
        anim = MainMenuBg.GetComponent<Animation>();
        carSelection.SetActive(false);

        // Defaults the unlock count to 1 on first run so LockLevels has level 1 to index.
        if(!PlayerPrefs.HasKey(Constants.LastLevelUnLock))
        {
            PlayerPrefs.SetInt(Constants.LastLevelUnLock, 1);
        }

        LockLevels();

        if(LoadingScreen != null)
        {
            LoadingScreen.SetActive(false);
        }


        // Returning from a finished level skips the intro: Play opens car selection at once, and
        // the background image and animation are turned off.
        if (Constants.levelComplete)
        {

            Play();
            MainMenuBg.GetComponent<Animation>().Stop();
            MainMenuBg.GetComponent<UnityEngine.UI.Image>().enabled = false;
        }
        else
        {
            MainMenuBg.GetComponent<UnityEngine.UI.Image>().enabled = true;
            MainMenuBg.GetComponent<Animation>().Play();
        }
        ConsoliAds.Instance.ShowInterstitial(0);
    }
    void LockLevels()
    {
        // Example: LastLevelUnLock 3 hides both children of Levels[0]–[2], then re-shows child 0
        // on Levels[2] and preselects level 3; the count must not exceed Levels.Length.
        for(int i=0;i<PlayerPrefs.GetInt(Constants.LastLevelUnLock);i++)
        {
            Levels[i].transform.GetChild(0).gameObject.SetActive(false);
            Levels[i].transform.GetChild(1).gameObject.SetActive(false);
        }

        Levels[PlayerPrefs.GetInt(Constants.LastLevelUnLock)-1].transform.GetChild(0).gameObject.SetActive(true);


        Constants.levelSelected =PlayerPrefs.GetInt(Constants.LastLevelUnLock);


    }
    /// <summary>
    /// Shows the level-selection panel and interstitial ad 2.
    /// </summary>
    void TrackselectPlay()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        LevelSelectionBg.SetActive(true);

        ConsoliAds.Instance.ShowInterstitial(2);
    }
    void Play()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }

        // After a finished level, car selection appears immediately and the flag is cleared so the
        // next Play takes the normal path.
        if (Constants.levelComplete)
        {

            StartCoroutine(waitForCarSelectionShow(0));
            Constants.levelComplete = false;
        }
        else
        {
            StartCoroutine(waitForCarSelectionShow(0.5f));
            // Speed −1 with time set to the clip length plays the intro clip backwards from its
            // end, while car selection appears 0.5 s later.
            anim[MainMenuAnimClip.name].speed = -1;
            anim[MainMenuAnimClip.name].time = anim[MainMenuAnimClip.name].length;
            anim.Play();

            privacyPolicyButton.SetActive(false);
        }
        animator.SetBool("Fade", true);
        carSelectionBg.SetActive(true);
        // Sorting order −1 draws the main menu canvas behind canvases with a higher order;
        // BackToMainMenu restores 1.
        mainMenuCanvas.sortingOrder = -1;
        menuManagerScript.menuState = MenuScript.MenuState.CarSelection;

    }
    /// <summary>
    /// MoreApps and RateUs each play the button sound and open a store page in the browser.
    /// </summary>
    void MoreApps()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Caltedor+Studios");
    }
    void RateUs()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.CALLATRO.GirlsCarRacing.winter&hl=en");
    }

    /// <summary>
    /// Reverses Play: it plays the intro clip forward again, clears Fade, restores canvas order 1
    /// and returns menuState to Main.
    /// </summary>
    void BackToMainMenu()
    {
        MainMenuBg.GetComponent<UnityEngine.UI.Image>().enabled = true;
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        carSelection.SetActive(false);
        anim[MainMenuAnimClip.name].speed = 1;

        privacyPolicyButton.SetActive(true);
        anim.Play();

        animator.SetBool("Fade", false);
        mainMenuCanvas.sortingOrder = 1;

        menuManagerScript.menuState = MenuScript.MenuState.Main;

    }

    /// <summary>
    /// Shows carSelection after time seconds; Play passes 0 after a finished level and 0.5
    /// otherwise.
    /// </summary>
    IEnumerator waitForCarSelectionShow(float time)
    {
        yield return new WaitForSeconds(time);
        carSelection.SetActive(true);
    }

    /// <summary>
    /// Opens the settings dialog, sets the animator's Setting flag and switches menuState to
    /// _Settings.
    /// </summary>
    void Setting()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        settingDialogue.SetActive(true);
        animator.SetBool("Setting", true);

        menuManagerScript.menuState = MenuScript.MenuState._Settings;
    }
    void SettingBack()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        Debug.Log("hi setting");
        settingDialogue.SetActive(true);
        animator.SetBool("Setting", false);
        // Saves the name set through SetPlayerName; Constants.PlayerName is static and lasts only
        // while the app runs.
        PlayerPrefs.SetString("PlayerName",Constants.PlayerName);
        menuManagerScript.menuState = MenuScript.MenuState.Main;
    }
    /// <summary>
    /// The settings dialog's name field calls this with the typed name; SettingBack stores it.
    /// </summary>
    public void SetPlayerName(string playerName)
    {
        Constants.PlayerName = playerName;
    }


    /// <summary>
    /// Hides track selection and returns to the car-selection state and background.
    /// </summary>
    void TrackBack()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        Debug.Log("track Selected");
        trackSelection.SetActive(false);

        menuManagerScript.menuState = MenuScript.MenuState.CarSelection;

        carSelectionBg.SetActive(true);
    }



    void TrackSelection()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        Debug.Log("track Selected");
        trackSelection.SetActive(true);

        menuManagerScript.menuState = MenuScript.MenuState.TrackSelection;

    }


    /// <summary>
    /// Shows the loading screen, then hands off to MenuScript.LoadTrack.
    /// </summary>
    void LevelSelectionPlay()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        LoadingScreen.SetActive(true);
        menuManagerScript.LoadTrack();

    }

    void LevelSelectionBack()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
        LevelSelectionBg.SetActive(false);
    }

    /// <summary>
    /// level is 1-based: level 2 clears child 0 on every entry, shows it again on Levels[1] only,
    /// and stores 2 in Constants.levelSelected for GamePlayLevelManager.
    /// </summary>
    void LevelSelected(int level)
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }

        Debug.Log(level + "  level selected");

        for(int i=0;i<Levels.Length;i++)
        {
            Levels[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        Levels[level-1].transform.GetChild(0).gameObject.SetActive(true);


        //Set slelected Data Here
        Constants.levelSelected = level;
    }









}
