/*
 * Builds a preview of a message from three input fields and posts them, together with the saved
 * language, to a web form. The preview texts are rebuilt each time the object is enabled. On
 * success the Sent object is shown and this one is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EmailPreviewScript : MonoBehaviour {

    public Text Header;
    public Text Body;
    public Text Footer;

    public InputField Input1;
    public InputField Input2;
    public InputField Input3;
    public Button SendButton;

    public GameObject Sent;

    public string HeaderText;
    public string BodyText;
    public string FooterText;

    void OnEnable()
    {
        // Example: HeaderText "Hi" and the friend's name "Ann" give "Hi Ann,".
        Header.text = HeaderText + " " + Input2.text + ",";
        Body.text = Input1.text + " " + BodyText;
        Footer.text = FooterText + Input1.text;
    }

    // Use this for initialization
    void Awake () {
	}

    public void SendMail()
    {
        StartCoroutine("Send");
        SendButton.interactable = false;
    }

    IEnumerator Send()
    {

        WWWForm form = new WWWForm();
        form.AddField("MyName", Input1.text);
        form.AddField("FriendsName", Input2.text);
        form.AddField("FriendsEmail", Input3.text);
        // Falls back to "english" when no language preference has been saved yet.
        form.AddField("language", PlayerPrefs.GetString("language", "english"));

        WWW wwwUpload = new WWW("http://game-site.example/mailafriend.php", form);

        yield return wwwUpload;

        if (!string.IsNullOrEmpty(wwwUpload.error))
        {
            SendButton.interactable = true;
            Debug.Log(wwwUpload.error);
        }
        else
        {
            Debug.Log(wwwUpload.text);
            SendButton.interactable = true;
            Sent.SetActive(true);
            this.gameObject.SetActive(false);
        }

    }

}
