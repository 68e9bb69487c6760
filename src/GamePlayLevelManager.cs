/*
 * Sets up the race scene on start. It activates the level chosen in the menu, then uses the race
 * type from RaceManager to activate either a lap object or the time-trial finish point. It also
 * offers a toggle for the shared headlight flag.
 */
using UnityEngine;

public class GamePlayLevelManager : MonoBehaviour
{

    public GameObject[] lapArray;

    public GameObject[] LevelArray;

    public GameObject timeTrialFiniashPoint;
    // Start is called before the first frame update
    void Start()
    {

        // levelSelected is 1-based, so level 1 activates LevelArray[0].
        LevelArray[Constants.levelSelected-1].SetActive(true);

        if (RaceManager.instance._raceType == RaceManager.RaceType.LapKnockout)
        {
            // In knockout races the saved opponent count picks the lap object: 1–8 activate
            // lapArray[0]–[7], and any other value activates none.
            Debug.Log("Loading Race Type : " +RaceManager.RaceType.LapKnockout + " opponent " + PlayerPrefs.GetInt("Opponents"));
            //laps
            if (PlayerPrefs.GetInt("Opponents") == 1)
            {
                lapArray[0].SetActive(true);
            }
            if (PlayerPrefs.GetInt("Opponents") == 2)
            {
                lapArray[1].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 3)
            {
                lapArray[2].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 4)
            {
                lapArray[3].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 5)
            {
                lapArray[4].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 6)
            {
                lapArray[5].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 7)
            {
                lapArray[6].SetActive(true);
            }

            if (PlayerPrefs.GetInt("Opponents") == 8)
            {
                lapArray[7].SetActive(true);
            }
        }
        else if(RaceManager.instance._raceType == RaceManager.RaceType.TimeTrial)
        {
            timeTrialFiniashPoint.SetActive(true);
        }

        else
        {
            Debug.Log("lap not knockout");

            // Other race types use the saved lap count, also 1-based: Laps 3 activates
            // lapArray[2].
            lapArray[PlayerPrefs.GetInt("Laps")-1].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Flips CarHeadLights.headLights, and CarHeadLights applies the new value on its next Update.
    /// </summary>
    public void HeadLightOnOff()
    {
        if(CarHeadLights.headLights)
        {
            CarHeadLights.headLights = false;
        }
        else
        {
            CarHeadLights.headLights = true;
        }
    }

}
