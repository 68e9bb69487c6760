using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DayNightTransition : MonoBehaviour
{
    public Material skyBoxDay;
    public Material skyBoxEvening;
    public Material skyBoxNight;

    bool changeSkyBox;
    float blend;

    // Start is called before the first frame update
    void Start()
    {
        // Blending day with day sets the skybox material to the day values, whatever the factor.
        RenderSettings.skybox.Lerp(skyBoxDay, skyBoxDay, 0.5f);

        StartCoroutine(waitforChangheSkyBox());
    }

    // Update is called once per frame
    void Update()
    {
        // Spins this object at 20 degrees per second around the vertical axis.
        transform.Rotate(Vector3.up * Time.deltaTime * 20);

     

        // After the 5 s wait, the skybox blends toward evening every frame. The factor grows by
        // 0.5 x deltaTime each frame, so the sky is evening 2 s later.
        if (changeSkyBox)
        {
            RenderSettings.skybox.Lerp(skyBoxDay, skyBoxEvening, blend += 0.5f * Time.deltaTime);

               
        }

       
    }

    IEnumerator waitforChangheSkyBox()
    {
        yield return new WaitForSeconds(5);
        changeSkyBox = true;
    }



}
