using UnityEngine;

public class RaceManager : MonoBehaviour
{
    public static RaceManager instance;

    /// <summary>
    /// In the menu's order, so the stored race type 1 to 5 is the value itself.
    /// </summary>
    public enum RaceType { Circuit = 1, LapKnockout, TimeTrial, SpeedTrap, Checkpoint }

    public RaceType _raceType;

    void Awake()
    {
        instance = this;
        _raceType = (RaceType)PlayerPrefs.GetInt("RaceType");
    }
}
