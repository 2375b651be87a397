using UnityEngine;

public class StartIntro : MonoBehaviour {

	public GameObject SuccessPanel;
	public GameObject OBBErrorPanel;

	// Use this for initialization
	void Start () {
		

		// Both paths must be non-empty for success.
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);

		// Exactly one of the two panels is shown, and this object then hides itself. The check
		// runs once, at Start.
		if (string.IsNullOrEmpty(expPath) || string.IsNullOrEmpty(mainPath)) {
			//error
			OBBErrorPanel.SetActive(true);
			this.gameObject.SetActive(false);
		} else {
			//OK
			SuccessPanel.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
