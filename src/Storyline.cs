using UnityEngine;
using UnityEngine.SceneManagement;

public class Storyline : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    /// <summary>
    /// Loads scene 2 by its build-settings index.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene(2);
    }
}
