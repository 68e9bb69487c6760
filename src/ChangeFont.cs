/*
 * Cycles a Text component through fontArray and saves the chosen index under the "font"
 * PlayerPrefs key, which PlayerName reads to pick its font and material.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeFont : MonoBehaviour
{
    public Font[] fontArray;
    private int i;
    void Start()
    {
        if(!PlayerPrefs.HasKey("font"))
        {
            PlayerPrefs.SetInt("font", i);
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Wraps past the end: with three fonts, i goes 2 → 3 → 0, so fontArray[0] is applied.
    /// </summary>
    public void NextFont()
    {
        if (i < fontArray.Length)
        {
            i++;
            if (i == fontArray.Length)
            {
                i = 0;
                GetComponent<Text>().font = fontArray[i];
            }
            GetComponent<Text>().font = fontArray[i];
        }

        PlayerPrefs.SetInt("font", i);

    }

    /// <summary>
    /// At index 0 it stays at 0 instead of wrapping to the last font.
    /// </summary>
    public void PrevFont()
    {
        if (i == 0)
        {
            i = 0;
            GetComponent<Text>().font = fontArray[i];

        }
        if (i >= 1)
        {
            i--;
            GetComponent<Text>().font = fontArray[i];
        }

        PlayerPrefs.SetInt("font", i);
    }




}
