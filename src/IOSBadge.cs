/*
 * On startup, if the E1-SavePoint key is saved, starts the notifications manager with a handler
 * that sets the app badge to 1 whenever notifications arrive.
 */
using UnityEngine;
using UTNotifications;

public class IOSBadge : MonoBehaviour {


	// Use this for initialization
	void Awake () {

        if(PlayerPrefs.HasKey("E1-SavePoint"))
        {
            initializeIOS();
        }
	}

	void Start () {
		
	}


    void Update()
    {
        
    }


    public void initializeIOS()
    {
        Manager notificationsManager = Manager.Instance;
        // The handler is attached before Initialize is called.
        notificationsManager.OnNotificationsReceived += delegate (System.Collections.Generic.IList<ReceivedNotification> receivedNotifications) {
            Manager.Instance.SetBadge(1);
        };

        notificationsManager.Initialize(true, 0, false);
       

    }
}
