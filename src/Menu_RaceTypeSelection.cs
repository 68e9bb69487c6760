/*
 * Holds the race settings picked on a menu screen: race type, lap count and opponent count. Button
 * handlers step these up or down, and Update copies them into three input fields every frame. The
 * sibling MenuScript supplies the button sound and the current menu state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MenuScript))]
public class Menu_RaceTypeSelection : MonoBehaviour {
    MenuScript ms;

    //UI text boxes
    public InputField raceTypeField, lapField, opponentField;

    [HideInInspector]
    public int raceType = 1,
        laps = 1,
        opponents = 3;

    public int maxOpponents = 8;

    // Use this for initialization
    void Start() {
        ms = GetComponent<MenuScript>();
    }

    // Update is called once per frame
    void Update() {
        // Next/PrevRaceType don't bound the value, so this clamp snaps it back to 1–5 on the next
        // frame, and the race type never wraps around.
        raceType = Mathf.Clamp(raceType, 1, 5);

        // The race type name is only rewritten while the menu is in TrackSelection.
        if (ms.menuState == MenuScript.MenuState.TrackSelection) {
            switch (raceType) {
                case 1: raceTypeField.text = "Circuit"; break;
                case 2: raceTypeField.text = "Lap KO"; break;
                case 3: raceTypeField.text = "Time Trial"; break;
                case 4: raceTypeField.text = "Speed Trap"; break;
                case 5: raceTypeField.text = "Checkpoint"; break;
            }
        }

        lapField.text = laps.ToString();
        opponentField.text = opponents.ToString();
    }

    public void NextRaceType() {
        ms.PlayButtonSFX();
        raceType++;
    }

    public void PrevRaceType() {
        ms.PlayButtonSFX();
        raceType--;
    }

    public void AddLap() {
        ms.PlayButtonSFX();
        // Laps stay within 1 to 6.
        if (laps < 6)
            laps++;
    }

    public void MinusLap() {
        ms.PlayButtonSFX();
        if (laps > 1)
            laps--;
    }

    public void AddOpponent() {
        ms.PlayButtonSFX();
        if (opponents < maxOpponents)
            opponents++;
    }

    public void MinusOpponent() {
        ms.PlayButtonSFX();
        // Opponents range from 0 up to maxOpponents.
        if (opponents > 0)
            opponents--;
    }


}
