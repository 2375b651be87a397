/*
 * Every frame, enables the send button only while all three fields are filled and the friend's
 * address contains both "@" and ".".
 */
using UnityEngine;

using System;
using System.Security.Cryptography;
using UnityEngine.Networking;
using UnityEngine.UI;

public class SendEmail : MonoBehaviour {

    public InputField YourName;
    public InputField FriendsName;
    public InputField FriendsEmail;
    public string text1;
    public string text2;
    public string text3;

    public Button SendButton;

    private bool isSending;

    public GameObject MainMenu;


    // Use this for initialization
    void Start () {

        
    }

    void OnEnable()
    {
        
    }
    
    void Update () {
        // Example: "ann@mail" has no "." so the button stays disabled, while "a.b@c" passes,
        // because only presence is checked, not order.
        if (!string.IsNullOrEmpty(YourName.text) && !string.IsNullOrEmpty(FriendsName.text) && !string.IsNullOrEmpty(FriendsEmail.text) && FriendsEmail.text.Contains("@") && FriendsEmail.text.Contains("."))
        {
            SendButton.interactable = true;
        }
        else
        {
            SendButton.interactable = false;
        }
	}
}
