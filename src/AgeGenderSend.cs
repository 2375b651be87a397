/*
 * Collects a gender and an age bracket from UI buttons and reports them as one analytics event.
 * Each Select method disables the chosen button and re-enables its siblings, so the disabled
 * button marks the current choice, and stores the value in Gender or Age. Update checks both
 * fields every frame and enables Continue once both are set, after which Send posts the
 * GenderAndAge custom event with the current values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class AgeGenderSend : MonoBehaviour {

	//Buttons
	public Button Continue;

	public Button Male;
	public Button Female;

	public Button Button_18;
	public Button Button_30;
	public Button Button_40;
	public Button Button_50;

	public string Gender;
	public int Age;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Age stays 0 and Gender null or empty until a Select method runs, and nothing here turns
		// Continue off again.
		if (Age != 0 && Gender != null && Gender != "")
		{
			Continue.interactable = true;
		}

	}

	public void SelectMale ()
	{
		Female.interactable = true;
		Male.interactable = false;
		Gender = "Male";
	}
	public void SelectFemale ()
	{
		Male.interactable = true;
		Female.interactable = false;
		Gender = "Female";
	}
	public void SelectAge18 ()
	{
		Button_18.interactable = false;
		Button_30.interactable = true;
		Button_40.interactable = true;
		Button_50.interactable = true;
		Age = 18;
	}	
	public void SelectAge30 ()
	{
		Button_18.interactable = true;
		Button_30.interactable = false;
		Button_40.interactable = true;
		Button_50.interactable = true;
		Age = 30;
	}
	public void SelectAge40 ()
	{
		Button_18.interactable = true;
		Button_30.interactable = true;
		Button_40.interactable = false;
		Button_50.interactable = true;
		Age = 40;
	}
	public void SelectAge50 ()
	{
		Button_18.interactable = true;
		Button_30.interactable = true;
		Button_40.interactable = true;
		Button_50.interactable = false;
		Age = 50;
	}

	
	public void Send ()
	{
		//First Analytics Event - Gender / Age
		Analytics.CustomEvent("GenderAndAge", new Dictionary<string, object>
		{
			{ "Gender", Gender },
			{ "Age", Age },
			
		});
		
	}
}
