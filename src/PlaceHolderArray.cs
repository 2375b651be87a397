/*
 * Collects every object tagged OpenBeansCirclePH when the scene starts.
 */
using UnityEngine;

public class PlaceHolderArray : MonoBehaviour {

	public GameObject[] PlaceHolders;
	// Use this for initialization
	void Awake () 
	{
	
	}

	void Start()
	{
		PlaceHolders = GameObject.FindGameObjectsWithTag("OpenBeansCirclePH");
	}
}
