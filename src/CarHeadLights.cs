/*
 * Each frame mirrors the static headLights flag onto the HeadLights object, so whatever toggles
 * the flag switches the lights on or off.
 */
using UnityEngine;

public class CarHeadLights : MonoBehaviour
{
    public static bool headLights;
    
    public GameObject HeadLights;
    public GameObject DayNightScript;

    public Material MaterialWithouGlow;
    public Material MaterialWithGlow;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(headLights)
        {
 
            HeadLights.SetActive(true);
        }
        else
        {
       
            HeadLights.SetActive(false);
        }
    }
}
