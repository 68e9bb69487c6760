using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the menu state that _UIManagerMainMenu and Menu_RaceTypeSelection share, plays the button
/// sound and starts the race with the choices of the Menu_RaceTypeSelection beside it.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public enum MenuState { Main, CarSelection, TrackSelection, _Settings }

    public MenuState menuState;

    public string raceSceneName;

    public void PlayButtonSFX()
    {
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySound("Button", true);
        }
    }

    /// <summary>
    /// Stores the race type, laps and opponents that RaceManager and GamePlayLevelManager read, then
    /// loads the race scene.
    /// </summary>
    public void LoadTrack()
    {
        Menu_RaceTypeSelection selection = GetComponent<Menu_RaceTypeSelection>();
        PlayerPrefs.SetInt("RaceType", selection.raceType);
        PlayerPrefs.SetInt("Laps", selection.laps);
        PlayerPrefs.SetInt("Opponents", selection.opponents);

        SceneManager.LoadScene(raceSceneName);
    }
}
