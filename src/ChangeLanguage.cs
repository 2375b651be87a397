/*
 * Keeps a fixed list of two languages, lets the player cycle through them with Left and Right, and
 * shows the current display name. SetLanguage stores the chosen file name under the "language"
 * preference and then asks the sound and text loaders to reload. SetLightLanguage only stores it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language {

    public string displayName;
    public string fileName;

}

public class ChangeLanguage : MonoBehaviour {

    Language[] languages;
    public Text languageText;
    public Text doneButtonText;
    public Text selectLanguageText;

    int position;

    public SoundManager SoundMan;
    public TextImporter TextImport;


    void Start() {
        Language english = new Language();
        english.displayName = "English";
        english.fileName = "english";

        Language german = new Language();
        german.displayName = "Deutsch";
        german.fileName = "german";


        languages = new Language[2];
        languages[0] = english;
        languages[1] = german;
        languageText.text = "English";
    }

    public void Left() {
        if (position > 0) {
            position--;
        }
        else {
            // Wraps from the first entry to the last, so with two languages Left from 0 lands on
            // 1.
            position = languages.Length - 1;
        }
        ShowLanguage();
    }

    public void Right() {

        if (position < languages.Length - 1) {
            position++;
        }
        else {
            // Wraps from the last entry back to 0, so Right from 1 lands on 0.
            position = 0;
        }
        ShowLanguage();
    }

    void ShowLanguage() {
        languageText.text = languages[position].displayName;
    }

    public void SetLanguage()
    {
        PlayerPrefs.SetString("language", languages[position].fileName);
        SoundMan.LoadText();
        TextImport.LoadText();
    }

    public void SetLightLanguage()
    {
        PlayerPrefs.SetString("language", languages[position].fileName);
    }

}
