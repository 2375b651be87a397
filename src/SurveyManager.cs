/*
 * Runs a multi-page survey and posts the answers to a web form. Start saves the play time and
 * reads the total minutes back. Begin shows a timed quick part whose slider drains before page 0
 * opens. Next and Prev step the page index and show only that page. Send re-activates every page,
 * posts each field, and shows Error or Thanks depending on the result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class SurveyManager : MonoBehaviour {

    public GameObject Info;
    public GameObject QuickPart;
    public Slider QuickSlider;
    private bool isDoingQuickPart;

    public GameObject[] Parts;
    public int part;
    public GameObject Error;
    public GameObject Thanks;

    public Button BeginButton;
    public Button NextButton10;

    public InputField Codename;
    public ToggleGroup Toggle1;
    public InputField Input2;
    public ToggleGroup Toggle3;
    public InputField Add3;
    public ToggleGroup Toggle4;
    public InputField Add4;
    public InputField Input5;
    public ToggleGroup Toggle6;
    public InputField Add6;
    public ToggleGroup Toggle7;
    public InputField Add7;
    public InputField Input8;
    public ToggleGroup Toggle9;
    public ToggleGroup Toggle10;
    public InputField Input10;
    public InputField Input11;

    private float time;

    
    // Use this for initialization
    void Start()
    {
        StartCoroutine("GetTime");
    }

    IEnumerator GetTime()
    {
        // Asks the timer on the SoundManager-tagged object to add its session to the stored total,
        // then waits 0.2 seconds before reading that total.
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<TimeCounter>().ForceSave();
        yield return new WaitForSeconds(0.2f);
        time = PlayerPrefs.GetFloat("MinutesPlayed");

    }
    

    // Update is called once per frame
    void Update()
	{
        if (isDoingQuickPart)
        {
            // Drains one unit per fifteen seconds, so a slider starting at 1 reaches 0 after about
            // 15 seconds and page 0 appears.
            QuickSlider.value -= Time.deltaTime / 15.0F;
            if (QuickSlider.value <= 0)
            {
                isDoingQuickPart = false;
                Parts[0].SetActive(true);
                QuickPart.SetActive(false);
            }
        }

		// Begin stays disabled until a codename has been entered.
		if (string.IsNullOrEmpty(Codename.text)) {
			BeginButton.interactable = false;
		} else {
			BeginButton.interactable = true;
		}

		// Page 10's Next button needs either a chosen toggle or typed text.
		if (Toggle10.ActiveToggles().Count() == 0 && (string.IsNullOrEmpty(Input10.text))) {
			NextButton10.interactable = false;
		} else {
			NextButton10.interactable = true;
		}

	}

    public
    void Begin()
    {
        QuickPart.SetActive(true);
        Info.SetActive(false);
        isDoingQuickPart = true;
    }

	public
	void Next()
	{
        // Only the page at the new index stays active; every other page is hidden.
        part++;
		foreach (GameObject GO in Parts)
		{
			GO.SetActive (false);
		}
		Parts [part].SetActive (true);
    }

    public
    void Prev()
    {
        part--;
        foreach (GameObject GO in Parts)
        {
            GO.SetActive(false);
        }
        Parts[part].SetActive(true);
    }

    public
    void Send()
    {
        StartCoroutine("SendSurvey");
    }

    IEnumerator SendSurvey()
    {
        Error.SetActive(false);
        WWWForm form = new WWWForm();
        QuickPart.SetActive(true);
        // GetComponentInChildren skips inactive objects by default, so every page is activated
        // first to let the selected toggles' labels be found.
        foreach (GameObject GO in Parts)
        {
            GO.SetActive(true);
        }

        form.AddField("CodeName", Codename.text);
        // Each toggle answer is sent as the label text of the group's first selected toggle.
        form.AddField("Toggle1", Toggle1.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        form.AddField("Input2", Input2.text);
        form.AddField("Toggle3", Toggle3.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        form.AddField("Add3", Add3.text);
        form.AddField("Toggle4", Toggle4.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        form.AddField("Add4", Add4.text);
        form.AddField("Input5", Input5.text);
        form.AddField("Toggle6", Toggle6.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        form.AddField("Add6", Add6.text);
        form.AddField("Toggle7", Toggle7.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        form.AddField("Add7", Add7.text);
        // An empty free-text answer is replaced by a fixed default sentence.
        if (Input8.text != string.Empty)
        {
            form.AddField("Ans8", Input8.text);
        } else
        {
            form.AddField("Ans8", "It's great as it is. I wouldn't change anything.");
        }
        form.AddField("Toggle9", Toggle9.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        // Toggle10 is optional, because page 10 may be answered by text alone; in that case the
        // field is left out of the form.
        if (Toggle10.ActiveToggles().Count() != 0)
        {
            form.AddField("Toggle10", Toggle10.ActiveToggles().FirstOrDefault().GetComponentInChildren<Text>().text);
        }
        form.AddField("Input10", Input10.text);
        form.AddField("Input11", Input11.text);
        // Two decimals with a point in every culture: 12.3456 minutes becomes "12.35".
        form.AddField("time", time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
        


        WWW download = new WWW("http://game-site.example/survey.php", form);
        yield return download;

        if (!string.IsNullOrEmpty(download.error))
        {
            Error.SetActive(true);
        }
        else
        {
            // On success the last page, index 9, is hidden and Thanks is shown. On error only
            // Error is shown, and Send clears it again on the next try.
            Parts[9].SetActive(false);
            Thanks.SetActive(true);
            
        }
    }

}
