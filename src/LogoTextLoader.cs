/*
 * Replaces one label with German text when the saved language is "german"; otherwise it stays
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoTextLoader : MonoBehaviour {

    public Text TheLossText;

    // Use this for initialization
    void Start() {
        if (PlayerPrefs.GetString("language") == "german")
        {
            TheLossText.text = "- Verlust -";
        }
    }

}
