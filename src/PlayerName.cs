using UnityEngine;

public class PlayerName : MonoBehaviour
{
    public Font[] fontArray;
    public Material[] fontMaterial;
    // Start is called before the first frame update
    void Start()
    {

        // The same stored index picks both the font and its material, so the two arrays must be in
        // the same order as ChangeFont's fonts.
        GetComponent<TextMesh>().font = fontArray[PlayerPrefs.GetInt("font")];
        GetComponent<MeshRenderer>().material = fontMaterial[PlayerPrefs.GetInt("font")];
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame, and Constants.PlayerName is the value that stays
        // shown.
        GetComponent<TextMesh>().text = PlayerPrefs.GetString("PlayerName");

        GetComponent<TextMesh>().text = Constants.PlayerName;
    }
}
