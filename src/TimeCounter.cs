using UnityEngine;

/// <summary>
/// Counts seconds while counting is true and adds them, as minutes, to the stored MinutesPlayed.
/// </summary>
public class TimeCounter : MonoBehaviour {
    public float timer;

    public bool counting = true;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        if (counting)
        {
            timer += Time.deltaTime;
        }
        
	}

    void OnApplicationQuit()
    {
        // Save time played
        float sessionTime = timer;
        float oldTotalTime = PlayerPrefs.GetFloat("MinutesPlayed");

        // Seconds become minutes: 90 s of play adds 1.5 to the total.
        float newTotalTime = oldTotalTime + sessionTime / 60f;

        PlayerPrefs.SetFloat("MinutesPlayed", newTotalTime);
    }

    public
    void ForceSave()
    {
        // Save time played
        float sessionTime = timer;
        float oldTotalTime = PlayerPrefs.GetFloat("MinutesPlayed");

        float newTotalTime = oldTotalTime + sessionTime / 60f;

        PlayerPrefs.SetFloat("MinutesPlayed", newTotalTime);
        // The session so far is now in the total; counting starts again so it is not added twice.
        timer = 0f;
    }

    public
    void ResetTime()
    {
        // Clears both the stored total and the running session.
        PlayerPrefs.DeleteKey("MinutesPlayed");
        timer = 0f;
    }
}
