/*
 * Advances from this panel when NextPanel is called. Objects not named Storyline swap to
 * NextPanelGO. The object named Storyline swaps only on the iPhone player and otherwise loads the
 * scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Headphones : MonoBehaviour {

	public GameObject NextPanelGO;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}




    public void NextPanel()
	{
        if (gameObject.name != "Storyline")
        {
            NextPanelGO.SetActive(true);
            this.gameObject.SetActive(false);
        }
        else
        {


            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                NextPanelGO.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {

                SceneManager.LoadScene(2);
            }
        }


        
	}
}
