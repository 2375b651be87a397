using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// Age and gender picker. The picked button is disabled so it reads as selected, and the others are
/// re-enabled.
/// </summary>
public class AgeGender : MonoBehaviour {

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
		// Continue is enabled once both an age and a gender are chosen. Nothing here disables it
		// again.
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
	/// <summary>
	/// Age stores the bucket's lower value (18, 30, 40 or 50), not an exact age. 0 means none
	/// chosen yet.
	/// </summary>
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

	
	/// <summary>
	/// Besides GenderAndAge, this sends one event per puzzle with fixed literal values; none are
	/// read from play state.
	/// </summary>
	public void Send ()
	{
		//First Analytics Event - Gender / Age
		Analytics.CustomEvent("GenderAndAge", new Dictionary<string, object>
		{
			{ "Gender", Gender },
			{ "Age", Age },
			
		});



		//Fake Analytics Events for the main data table
		//Total Play Time
		Analytics.CustomEvent("TotalPlayTime", new Dictionary<string, object>
		{
			{ "TimeInHours", 21.5 }			
		});
		//CH2 - Yes or No to Construction
		Analytics.CustomEvent("CH2Interest", new Dictionary<string, object>
		{
			{ "isInterested", true }
		});
		//If the Open Beans was skipped
		Analytics.CustomEvent("OpenBeansSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the Clear Chimney 1 was skipped
		Analytics.CustomEvent("ClearChimney1Skipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the Clear Chimney 2 was skipped
		Analytics.CustomEvent("ClearChimney2Skipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the Build Bow was skipped
		Analytics.CustomEvent("BuildBowSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the Build Javelin was skipped
		Analytics.CustomEvent("BuildJavelinSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the Prepare Tool was skipped
		Analytics.CustomEvent("PrepareToolSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the NorthStar was skipped
		Analytics.CustomEvent("NorthStarSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});
		//If the FindWater was skipped
		Analytics.CustomEvent("FindWaterSkipped", new Dictionary<string, object>
		{
			{ "hasSkipped", true }
		});	
		
	}
}
