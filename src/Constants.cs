using UnityEngine;

public class Constants : MonoBehaviour
{
    public static int levelSelected;
    /// <summary>
    /// When true, the menu opens straight on car selection. Play clears it.
    /// </summary>
    public static bool levelComplete;
    /// <summary>
    /// PlayerPrefs key for the number of unlocked levels, counted from 1.
    /// </summary>
    public static string LastLevelUnLock="LastLevelUnLock";
    public static string PlayerName = "xyz";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
