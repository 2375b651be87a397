/*
 * Posts the address typed in the input field to a web form and handles the outcome. SendMail
 * starts the upload and disables both buttons. On error they are re-enabled and the error is
 * logged. On success a thanks message shows for two real-time seconds, then the buttons return and
 * the previous panel is shown again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChapterInterestMail : MonoBehaviour {

    public InputField Input;
    public Button SendButton;
    public Button BackButton;
    public GameObject PrevPanel;
    public GameObject ThanksText;

    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update () {
	}

    public
    void SendMail()
    {
        StartCoroutine("Send");
        BackButton.interactable = false;
        SendButton.interactable = false;
    }

    IEnumerator Send()
    {

        WWWForm form = new WWWForm();
        form.AddField("email", Input.text);

        WWW wwwUpload = new WWW("http://game-site.example/tgwstw_leavemail.php", form);

        yield return wwwUpload;

        if (!string.IsNullOrEmpty(wwwUpload.error))
        {
            SendButton.interactable = true;
            BackButton.interactable = true;
            Debug.Log(wwwUpload.error);
        }
        else
        {
            ThanksText.SetActive(true);
            StartCoroutine("Finish");
        }

    }

    IEnumerator Finish()
    {
        // Uses real time since startup, so the two-second wait still passes when the time scale is
        // zero.
        var start = Time.realtimeSinceStartup;

        while (Time.realtimeSinceStartup < start + 2.0f)
            yield return null;

        SendButton.interactable = true;
        BackButton.interactable = true;
        ShowPrevPanel();


    }

    public
    void ShowPrevPanel()
    {
        ThanksText.SetActive(false);
        PrevPanel.SetActive(true);
        gameObject.SetActive(false);
    }

}
