/*
 * Relays menu buttons to static events: a button calls an instance On method, which raises the
 * matching event, passing the level number only for LevelSelected. Because the events are static,
 * a handler stays attached across scene loads until its listener removes it.
 */
using System;
using UnityEngine;

/// <summary>
/// The menu's buttons call the On methods; each raises its event for _UIManagerMainMenu when anyone
/// listens.
/// </summary>
public class _EventManager : MonoBehaviour
{
    public static event Action Play, MoreApps, RateUs, BackToMainMenu, Setting, SettingBack,
        TrackBack, TrackSelection, TrackselectPlay, LevelSelectionBack, LevelSelectionPlay;
    public static event Action<int> LevelSelected;

    /// <summary>
    /// ?.Invoke skips the call when no handler is attached, so a click that nobody listens to does
    /// nothing.
    /// </summary>
    public void OnPlay() { Play?.Invoke(); }
    public void OnMoreApps() { MoreApps?.Invoke(); }
    public void OnRateUs() { RateUs?.Invoke(); }
    public void OnBackToMainMenu() { BackToMainMenu?.Invoke(); }
    public void OnSetting() { Setting?.Invoke(); }
    public void OnSettingBack() { SettingBack?.Invoke(); }
    public void OnTrackBack() { TrackBack?.Invoke(); }
    public void OnTrackSelection() { TrackSelection?.Invoke(); }
    public void OnTrackselectPlay() { TrackselectPlay?.Invoke(); }
    public void OnLevelSelected(int level) { LevelSelected?.Invoke(level); }
    public void OnLevelSelectionBack() { LevelSelectionBack?.Invoke(); }
    public void OnLevelSelectionPlay() { LevelSelectionPlay?.Invoke(); }
}
