/*
 * Runs a four-button memory game. A random sequence of directions is played as tones while the
 * matching button lights, then the player must repeat it one press at a time. Play3Sounds,
 * Play6Sounds and Play9Sounds replay the first 3, 6 or 9 entries of SoundList and hand over to the
 * matching Check coroutine. That coroutine enables the buttons, waits for a flag set by the Click
 * methods and compares it with the list. Passing a stage chains to the next, passing nine calls
 * PrepareToolMG.EndMelodyCrypto, and a wrong press or five idle seconds plays the wrong clip and
 * restarts at three with a new sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MelodyCrypto : MonoBehaviour 
{
	public Button Top, Right, Bottom, Left; 
	/// <summary>
	/// Pool of sources scanned by SelectAS, so several sounds can overlap, such as the last tone
	/// and the success clip one second later.
	/// </summary>
	public AudioSource[] AS = new AudioSource[8];
	public PrepareToolManager PrepareToolMG;
	public Sprite normalSprite,hoverSprite;
	/// <summary>
	/// Randomize fills all nine direction names. Each stage reads only its first 3, 6 or 9 entries,
	/// so the longer stages extend the sequence the player already repeated.
	/// </summary>
	public string[] SoundList = new string[9];
	private string directionName;
	/// <summary>
	/// lastDirection carries across Randomize iterations so no two neighbouring entries share a
	/// direction. StartMelodyCrypto zeroes both, so the first pick is unrestricted.
	/// </summary>
	private int lastDirection, direction;

	/// <summary>
	/// Seconds since the current press was first awaited. Update adds frame time every frame, and
	/// each check step zeroes it before enabling the buttons.
	/// </summary>
	public float checkingTime;
	/// <summary>
	/// True only while a Check coroutine waits for a press. It gates the timeout in Update and is
	/// cleared before every replay or wrong clip, so the timeout can't fire during those.
	/// </summary>
	public bool isChecking;
	
	/// <summary>
	/// Set by the button callbacks and read by CheckClicked. ResetBool clears them before each
	/// awaited press so an earlier click can't answer the next one.
	/// </summary>
	private bool topClicked, rightClicked, bottomClicked, leftClicked;

	// Use this for initialization
	void Start () 
	{
		SetButtonsNotInteractable();
	}
	
	// Update is called once per frame
	void Update () 
	{
		checkingTime += Time.deltaTime;

		// After five idle seconds the waiting Check coroutine is stopped, and Reset plays the
		// wrong clip and restarts at three. StopCoroutine with a name only stops coroutines that
		// were started with that name, so every stage is started by string.
		if (checkingTime > 5 && isChecking)
		{
			StopCoroutine("Check3Sounds");
			StopCoroutine("Check6Sounds");
			StopCoroutine("Check9Sounds");
			isChecking = false;
			StartCoroutine("Reset");
		}
	}

	private void OnEnable ()
	{
		// Only starts the game when the manager reports the puzzle as active. Running coroutines
		// are stopped first so an earlier sequence does not run alongside the new one.
		if (PrepareToolMG.isDoingMelodyCrypto)
		{
			StopAllCoroutines();
			StartCoroutine("DelayedStart");
		}
	}
	
	void Randomize()
	{
		for (int i = 0; i < SoundList.Length; i++)
		{
			do
			{
				// Range(1,5) with ints excludes 5, giving directions 1 to 4. Example: with
				// lastDirection 2, the draw repeats until it gives 1, 3 or 4.
				direction = Random.Range (1,5);
				Debug.Log (direction);
			}
			while (direction == lastDirection);
			lastDirection = direction;
			
			if (direction == 1)
			{
				directionName = "top";
			}
			else if (direction == 2)
			{
				directionName = "right";
			}
			else if (direction == 3)
			{
				directionName = "bottom";
			}
			else if (direction == 4)
			{
				directionName = "left";
			}
			SoundList[i] = directionName;
		}
	}
	
	/// <summary>
	/// Reached from the timeout in Update. The 4-second wait lets the wrong clip play before
	/// Play3Sounds draws a new sequence.
	/// </summary>
	IEnumerator Reset()
	{
		SetButtonsNotInteractable();
		PlayAudio (99);
		yield return new WaitForSeconds (4);
		StartCoroutine("Play3Sounds");
	}
	
	/// <summary>
	/// Returns the first source that is not playing, or null when every source is busy.
	/// </summary>
	AudioSource SelectAS ()
	{
		foreach (AudioSource source in AS)
		{
			if (!source.isPlaying)
			{
				return source;
			}
		}
		return null;
	}
	
	/// <summary>
	/// number is either a SoundList index (0 to 8) or one of two codes. 99 plays the wrong clip,
	/// and 100 plays the success clip and flashes all four buttons. A direction index loads that
	/// direction's tone and flashes its button. The clip is loaded from Resources on every call.
	/// </summary>
	void PlayAudio (int number)
	{
		AudioSource SelectedAS = SelectAS();
		if (number == 99)
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto_wrong") as AudioClip;
		}
		else if (number == 100)
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto_right") as AudioClip;
			StartCoroutine("LightButton", Top);
			StartCoroutine("LightButton", Right);
			StartCoroutine("LightButton", Bottom);
			StartCoroutine("LightButton", Left);

		}
		else if (SoundList [number] == "top")
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto1a") as AudioClip;
			StartCoroutine("LightButton", Top);
		}
		else if (SoundList [number] == "right")
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto1b") as AudioClip;
			StartCoroutine("LightButton", Right);
		}
		else if (SoundList [number] == "bottom")
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto1c") as AudioClip;
			StartCoroutine("LightButton", Bottom);
		}
		else if (SoundList [number] == "left")
		{
			SelectedAS.clip = Resources.Load("Audio (OGG)/melodycrypto1d") as AudioClip;
			StartCoroutine("LightButton", Left);
		}
		SelectedAS.Play();
	}
	
	/// <summary>
	/// Toggles the Button components' enabled flag. A disabled Button does not react to clicks, so
	/// presses during playback are ignored.
	/// </summary>
	void SetButtonsInteractable()
	{
		Top.enabled =true;
		Left.enabled =true;
		Bottom.enabled =true;
		Right.enabled =true;
	}
	
	void SetButtonsNotInteractable()
	{
		Top.enabled = false;
		Left.enabled = false;
		Bottom.enabled = false;
		Right.enabled = false;
	}
	
	/// <summary>
	/// Shows hoverSprite for half a second. Several of these can run at once on different buttons,
	/// as when code 100 lights all four.
	/// </summary>
	IEnumerator LightButton(Button button) 
	{
		button.gameObject.GetComponent<Image>().sprite = hoverSprite;
		yield return new WaitForSeconds(0.5f);
		button.gameObject.GetComponent<Image>().sprite = normalSprite;
	}
	 
	/// <summary>
	/// Each button callback only raises a flag. The waiting Check coroutine picks it up on its next
	/// per-frame poll.
	/// </summary>
	public void ClickTop()
	{
		topClicked = true;
	}
	public void ClickRight()
	{
		rightClicked = true;
	}
	public void ClickBottom()
	{
		bottomClicked = true;
	}
	public void ClickLeft()
	{
		leftClicked = true;
	}
	/// <summary>
	/// When several flags are set during one wait, the order top, right, bottom, left decides which
	/// press counts. Null means no press yet.
	/// </summary>
	string CheckClicked()
	{
		if (topClicked)
		{
			return "top";
		}
		if (rightClicked)
		{
			return "right";
		}
		if (bottomClicked)
		{
			return "bottom";
		}
		if (leftClicked)
		{
			return "left";
		}
		return null;
	}
	
	void ResetBool()
	{
			topClicked = false;
			rightClicked = false;
			bottomClicked = false;
			leftClicked = false;
	}
	/// <summary>
	/// Restores all four sprites, since a flash stopped by StopAllCoroutines would leave
	/// hoverSprite showing. It then waits one second before starting.
	/// </summary>
	IEnumerator DelayedStart()
	{
		SetButtonsNotInteractable();
		Top.gameObject.GetComponent<Image>().sprite = normalSprite;
		Bottom.gameObject.GetComponent<Image>().sprite = normalSprite;
		Left.gameObject.GetComponent<Image>().sprite = normalSprite;
		Right.gameObject.GetComponent<Image>().sprite = normalSprite;
		yield return new WaitForSeconds (1f);
		StartMelodyCrypto();
	}
	/// <summary>
	/// Public entry point. Clearing isChecking keeps Update's timeout from firing before the first
	/// check begins.
	/// </summary>
	public void StartMelodyCrypto ()
	{
		direction = 0;
		lastDirection = 0;
		
		topClicked = false;
		rightClicked = false;
		bottomClicked = false;
		leftClicked = false;
		
		checkingTime = 0;
		isChecking = false;
		
		StartCoroutine ("Play3Sounds");
	}

	IEnumerator Play3Sounds()
	{
		// Draws a fresh nine-entry sequence on every run, so each restart after a failure or
		// timeout gives a new melody. The buttons stay disabled during playback.
		isChecking = false;
		Randomize();
		SetButtonsNotInteractable();
		
		PlayAudio (0);
		// Tones start 1.5 seconds apart and checking opens 0.5 seconds after the last one, so
		// input opens 3.5 seconds after the first tone.
		yield return new WaitForSeconds(1.5f);
		PlayAudio (1);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (2);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine ("Check3Sounds");
	}
	
	/// <summary>
	/// Each step follows the same pattern: zero the timer, arm the timeout, clear the flags, enable
	/// the buttons, wait for a flag, disable the buttons, then compare with the matching entry. A
	/// correct press replays that entry's tone and lights its button as feedback.
	/// </summary>
	IEnumerator Check3Sounds()
	{
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		// WaitUntil re-evaluates CheckClicked once per frame until a press arrives or Update stops
		// this coroutine.
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[0])
		{
			PlayAudio(0);
		}
		else
		{
			// isChecking is cleared before the 4-second wrong clip so the timeout in Update can't
			// start a second Reset on top of this restart.
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;	
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[1])
		{
			PlayAudio(1);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[2])
		{
			// On the last correct press the timeout is disarmed and the tone plays. The success
			// clip follows one second later, and two seconds after that the six-tone stage begins
			// with the same SoundList.
			isChecking = false;
			PlayAudio(2);
			yield return new WaitForSeconds(1f);
			PlayAudio (100);
			yield return new WaitForSeconds(2f);
			StartCoroutine("Play6Sounds");
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
	}
	
	IEnumerator Play6Sounds()
	{
		// SoundList is not redrawn here, so entries 0 to 2 are the ones the player just repeated.
		isChecking = false;
		SetButtonsNotInteractable();
		
		PlayAudio (0);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (1);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (2);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (3);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (4);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (5);
		// Five 1.5-second gaps plus 0.5 seconds means input opens 8 seconds after the first tone.
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine ("Check6Sounds");
	}
	
	/// <summary>
	/// Uses the same step pattern as Check3Sounds over entries 0 to 5. A miss at any step drops
	/// back to the three-tone stage with a new sequence instead of retrying six.
	/// </summary>
	IEnumerator Check6Sounds()
	{	
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[0])
		{
			PlayAudio(0);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[1])
		{
			PlayAudio(1);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();		
	
		if (CheckClicked() == SoundList[2])
		{
			PlayAudio(2);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[3])
		{
			PlayAudio(3);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[4])
		{
			PlayAudio(4);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[5])
		{
			isChecking = false;
			PlayAudio(5);
			yield return new WaitForSeconds(1f);
			PlayAudio (100);
			yield return new WaitForSeconds(2f);
			// Passing all six moves on to nine tones, again reusing the same list.
			StartCoroutine ("Play9Sounds");
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
	}
	
	IEnumerator Play9Sounds()
	{
		isChecking = false;
		SetButtonsNotInteractable();
		
		PlayAudio (0);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (1);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (2);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (3);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (4);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (5);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (6);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (7);
		yield return new WaitForSeconds(1.5f);
		PlayAudio (8);		
		// Eight gaps of 1.5 seconds plus 0.5 means input opens 12.5 seconds after the first tone.
		yield return new WaitForSeconds(0.5f);	
		StartCoroutine ("Check9Sounds");
	}
	
	/// <summary>
	/// Uses the same step pattern over entries 0 to 8. A miss at any of the nine steps returns to
	/// the three-tone stage.
	/// </summary>
	IEnumerator Check9Sounds()
	{
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		if (CheckClicked() == SoundList[0])
		{
			PlayAudio(0);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		if (CheckClicked() == SoundList[1])
		{
			PlayAudio(1);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();		
		if (CheckClicked() == SoundList[2])
		{
			PlayAudio(2);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		if (CheckClicked() == SoundList[3])
		{
			PlayAudio(3);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		if (CheckClicked() == SoundList[4])
		{
			PlayAudio(4);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();		
		if (CheckClicked() == SoundList[5])
		{
			PlayAudio(5);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		if (CheckClicked() == SoundList[6])
		{
			PlayAudio(6);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[7])
		{
			PlayAudio(7);
		}
		else
		{
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
		
		checkingTime = 0;
		isChecking = true;
		ResetBool();
		SetButtonsInteractable();
		yield return new WaitUntil (() => CheckClicked() != null);
		SetButtonsNotInteractable();
		
		if (CheckClicked() == SoundList[8])
		{
			isChecking = false;
			PlayAudio(8);
			yield return new WaitForSeconds(1f);
			PlayAudio (100);
			yield return new WaitForSeconds(2f);
			// Completing all nine hands control back to the manager, and no further stage is
			// started here.
			PrepareToolMG.EndMelodyCrypto();

		}
		else
		{
			////////////////////////////GO BACK TO START, PLAY WRONG CLIP-----------------
			isChecking = false;
			PlayAudio(99);
			yield return new WaitForSeconds (4);
			StartCoroutine("Play3Sounds");		
			yield break;
		}
	}
}
