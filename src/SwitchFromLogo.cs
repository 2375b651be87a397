/*
 * Keeps the screen awake and, when asked to leave the logo, picks the next scene. Scene 2 loads
 * when a language preference exists and scene 1 otherwise. When the splitObb flag is set, an
 * expansion file path and its main path must both be found first; otherwise the error panel is
 * shown and this object is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class SwitchFromLogo : MonoBehaviour {
    public GameObject OBBErrorPanel;

    // Use this for initialization
    void Start() {
        // Stops the device from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update() {
        
    }

    public
    void SwtichLogo()
    {
        bool isExpandable = GameObject.FindGameObjectWithTag("GlobalVariables").GetComponent<GlobalVariables>().splitObb;
        if (isExpandable)
        {
            var xAPKFile = GooglePlayDownloader.GetExpansionFilePath();
            var mainPath = GooglePlayDownloader.GetMainOBBPath(xAPKFile);
            if (string.IsNullOrEmpty(xAPKFile) || string.IsNullOrEmpty(mainPath))
            {
                OBBErrorPanel.SetActive(true);
                gameObject.SetActive(false);
            } else
            {
                if (PlayerPrefs.HasKey("language"))
                {
                    SceneManager.LoadScene(2);
                } else
                {
                    SceneManager.LoadScene(1);
                }
            }
        } else
        {
            if (PlayerPrefs.HasKey("language"))
            {
                SceneManager.LoadScene(2);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
    }
    }
