using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class ChapterInterest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Sends one CH2Interest analytics event with isInterested always true; nothing is stored
    /// locally.
    /// </summary>
    public
    void Interested()
    {
        string eventName = "CH2Interest";
        var eventParams = new Dictionary<string, object>
        {
            { "isInterested", true },
        };
        Analytics.CustomEvent(eventName, eventParams);
    }

}
