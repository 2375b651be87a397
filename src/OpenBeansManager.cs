/*
 * Drives a scroll view through a circle puzzle. Outside the puzzle the view is held near the top.
 * StartCircle locks scrolling and glides the view to the bottom, and EndCircle glides it back up.
 * Reaching the top types out XXXWord letter by letter before unlocking, and CheckWin then requires
 * the circle to be done and each of five texts to contain its Solution entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class OpenBeansManager : MonoBehaviour {

	public ScrollRect ScrollRect;
	public Text XXXXX;
	public string XXXWord;
	public string[] Solution;
	public Text Take, Hold, against1, Hit, against2;
	public bool isCircleDone;
	bool isScrollingDown, isDoingCircle, hasScrolledUp, isFinishing, isScrollingUp;

	// Use this for initialization
	void Start () 
	{
		
	}
	private void OnEnable()
	{
		// If the typing coroutine was cut off before finishing, its final state is applied at
		// once.
		if (isFinishing == true)
		{
			XXXXX.text = XXXWord;
			isDoingCircle = false;
			isScrollingUp = false;
			isCircleDone = true;
			ScrollRect.vertical = true;
			isFinishing = false;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (!isDoingCircle)
			ScrollRect.verticalNormalizedPosition = Mathf.Clamp (ScrollRect.verticalNormalizedPosition, 0.75f, 1f);
		
		if (isDoingCircle&&isScrollingDown) // to half
		{
			// Covers 2.5×deltaTime of the remaining distance each frame, about 4% at 60 frames per
			// second. The value only approaches 0, so the 0.01 threshold ends the glide.
			ScrollRect.verticalNormalizedPosition = Mathf.Lerp (ScrollRect.verticalNormalizedPosition, 0f, Time.deltaTime * 2.5f);
			if (ScrollRect.verticalNormalizedPosition < 0.01f)
			{
				isScrollingDown = false;
				GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ().BG.Stop ();
				GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ().PlayLoopedAudio ("soundchop-loop");
			}
		}
		
		if (isDoingCircle && isScrollingUp && !hasScrolledUp) // end
		{
			ScrollRect.verticalNormalizedPosition = Mathf.Lerp (ScrollRect.verticalNormalizedPosition, 1f,Time.deltaTime * 2.5f);
			if (ScrollRect.verticalNormalizedPosition > 0.99f) 
			{
				StartCoroutine ("CircleFinish");
				// hasScrolledUp is never cleared here, so the finish runs only once.
				hasScrolledUp = true;
				GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ().PlayLoopedAudio ("COMP207");
				if (PlayerPrefs.GetString ("FIRE_DONE") == "true")
					GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ().PlayBGAudio ("COMP283F");
			}
		}
	}
	public void StartCircle()
	{
		if (!isCircleDone && !isScrollingUp) 
		{
			ScrollRect.vertical = false;
			isDoingCircle = true;
			isScrollingDown = true;
		}
	}
	
	public void EndCircle()
	{
		isScrollingUp = true;
	}
	
	IEnumerator CircleFinish()
	{
		isFinishing = true;
		XXXXX.text = string.Empty;
		for (int i = 0; i < XXXWord.Length; i++)
		{
			yield return new WaitForSeconds(0.2f);
			XXXXX.text += XXXWord[i];
		}
		yield return new WaitForSeconds (0.5f);
		isDoingCircle = false;
		isScrollingUp = false;
		isCircleDone = true;
		ScrollRect.vertical = true;
		isFinishing = false;
	}

	/// <summary>
	/// Contains matches substrings, so each text passes if the expected word appears anywhere in
	/// it.
	/// </summary>
	public bool CheckWin()
	{
		//Take Hold against Hit against
		if (isCircleDone && Take.text.Contains (Solution [0]) &&
		    Hold.text.Contains (Solution [1]) &&
		    against1.text.Contains (Solution [2]) &&
		    Hit.text.Contains (Solution [3]) &&
		    against2.text.Contains (Solution [4])) 
		{
			return true;
		}
		return false;
	}
}
