using UnityEngine;

public class GlobalVariables : MonoBehaviour {

    public bool splitObb;

	// Use this for initialization
	void Start () {
        // Survives scene loads, so later tag lookups still find splitObb.
        DontDestroyOnLoad(this.gameObject);
	}

    // Update is called once per frame
    void Update () {
	}
}
