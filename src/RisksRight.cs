/*
 * Plays a fade-out and then moves to the next panel or scene. The object named iosBadge also
 * initializes notifications in StartFadeOut, and NextPanel always loads build index 2 for it.
 * Other objects swap panels on the iPhone player and load index 2 elsewhere.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UTNotifications;

public class RisksRight : MonoBehaviour {


	public Animation FadeOut;
	public AnimationClip FadeOutAnim;


	public GameObject NextPanelGameObject;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}




	public void StartFadeOut()
	{
        if(gameObject.name == "iosBadge")
        {
            Manager notificationsManager = Manager.Instance;

            notificationsManager.Initialize(true, 0, false);
        }

		// Assigning the clip before Play makes FadeOutAnim the one played, whatever clip the
		// Animation held before.
		FadeOut.clip = FadeOutAnim;
		FadeOut.Play();
	}

	public void NextPanel()
	{

        if (gameObject.name == "iosBadge")
        {
            SceneManager.LoadScene(2);
        }
        else
        {


            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                NextPanelGameObject.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {

                SceneManager.LoadScene(2);
            }
        }

	}


}
