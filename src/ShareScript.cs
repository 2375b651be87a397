/*
 * Opens external pages for rating and for sharing.
 */
using UnityEngine;


public class ShareScript : MonoBehaviour {

    public
    void Rate()
    {
        // Reads the splitObb flag from the object tagged GlobalVariables. When it is set, rating
        // opens the store listing; otherwise it opens a review page on the game's site.
        bool isExpandable = GameObject.FindGameObjectWithTag("GlobalVariables").GetComponent<GlobalVariables>().splitObb;
        if (isExpandable)
        {
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.CalvemexStudios.TGWSTW");
        } else
        {
            Application.OpenURL("http://game-site.example/post-review/");
        }
    }

    public
    void ShareFB()
    {
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https%3A//game-site.example/");
    }

    public
    void ShareTwitter()
    {
        Application.OpenURL("http://twitter.com/home?status=Having%20fun%20playing%20%23TGWSTW%20%40CalvemexStudios");
    }
    
}
