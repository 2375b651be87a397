using UnityEngine;

/// <summary>
/// Only holds a reference to Script; Start does nothing with it.
/// </summary>
public class OBBDownloaderDisabler : MonoBehaviour {

    public DownloadObbExample Script;

    // Use this for initialization
    void Start () {

    }
    

}
