/*
 * Drives the opening stretch of the story: a chain of named coroutines that play a voice clip,
 * reveal text keys on timers read through GetFloatFromFile, then wait for a button press that
 * starts the next coroutine by name. Connect resumes from the segment name saved in PlayerPrefs,
 * or from S0001. The disconnect paths store a resume time under "ToWait", schedule a local
 * notification, flicker and fade the main canvas, then quit. The skip paths jump past a puzzle by
 * starting the following scene and stopping the puzzle's own coroutine. Scenes are started and
 * stopped by string, so a renamed method breaks its links without a compile error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UTNotifications;
using UnityEngine.Analytics;

public partial class SoundManager : MonoBehaviour {

	/// <summary>
	/// Stops every running coroutine on this behaviour before starting optionretry, so the idle
	/// loops, the flicker and any pending scene timers cannot keep running into the replayed
	/// segment. StopAllCoroutines must come first, or it would also kill the retry just started.
	/// </summary>
	public void Retry() {
		#region Agora
		Loop.Stop();
		TurnOffButtons(0);
		StopAllCoroutines();
		AS.Stop();
		StartCoroutine(optionretry);
		#endregion
	}

	/// <summary>
	/// Player-requested quit: StopAllCoroutines ends any scene or idle loop still writing text
	/// before Disconnectp runs its shutdown sequence and closes the application.
	/// </summary>
	public void DisconnecByPlayer() {
		#region Agora
		StopAllCoroutines();
		TurnOffButtons(0);
		StartCoroutine("Disconnectp");
		#endregion
	}

	/// <summary>
	/// The segment must be the exact name of a coroutine on this class, because Connect passes the
	/// stored string straight to StartCoroutine. S0008 saves "S0008", so a later launch resumes at
	/// that scene.
	/// </summary>
	public void SaveGame(string segment) {
		#region Agora
		PlayerPrefs.SetString("E1-SavePoint", segment);
		TextOutput.text += "\n"+saveGameText;
		#endregion
	}

	/// <summary>
	/// Adds 3 seconds to the requested delay before scheduling. For example, time = 60 puts both
	/// the stored resume time and the notification 63 seconds from now. After scheduling, the
	/// Disconnect coroutine quits the app about 12.2 seconds later (0.6 + 3.3 + 3.8 + 4.5).
	/// </summary>
	public void DisconnectPush(int time) {
		#region Agora
		time += 3;
		// DateTime.Now is local time, and ToBinary keeps that Kind in the stored long, so reading
		// the value back with DateTime.FromBinary restores the same local instant.
		DateTime resumeTime = DateTime.Now.AddSeconds(time);

		PlayerPrefs.SetString("ToWait", resumeTime.ToBinary().ToString());

		// UTNotifications
		UTNotifications.Manager.Instance.ScheduleNotification(resumeTime, "The Girl Who Sold the World", "Incoming message", 1, null, "tgwstw", -1);

		StartCoroutine("Disconnect");						
		#endregion
	}

	/// <summary>
	/// Same as the int overload, but takes an absolute resume time and adds no 3-second margin.
	/// </summary>
	void DisconnectPush(DateTime resumeTime) {
		#region Agora
		PlayerPrefs.SetString("ToWait", resumeTime.ToBinary().ToString());

		// UTNotifications
		UTNotifications.Manager.Instance.ScheduleNotification(resumeTime, "The Girl Who Sold the World", "Incoming message", 1, null, "tgwstw", -1);

		StartCoroutine("Disconnect");						
		#endregion
	}


	/// <summary>
	/// Stores the resume time and schedules the notification without starting the disconnect
	/// sequence, so the session keeps running. Unlike DisconnectPush(int), it adds no extra
	/// seconds.
	/// </summary>
	void Push(int time) {
		#region Agora		
		DateTime resumeTime = DateTime.Now.AddSeconds(time);

		PlayerPrefs.SetString("ToWait", resumeTime.ToBinary().ToString());

		// UTNotifications
		UTNotifications.Manager.Instance.ScheduleNotification(resumeTime, "The Girl Who Sold the World", "Incoming message", 1, null, "tgwstw", -1);						
		#endregion
	}

	/// <summary>
	/// Absolute-time form of Push: records "ToWait" and schedules the notification, nothing else.
	/// </summary>
	void Push(DateTime resumeTime) {
		#region Agora
		PlayerPrefs.SetString("ToWait", resumeTime.ToBinary().ToString());

		// UTNotifications
		UTNotifications.Manager.Instance.ScheduleNotification(resumeTime, "The Girl Who Sold the World", "Incoming message", 1, null, "tgwstw", -1);						
		#endregion
	}


	/// <summary>
	/// Stops the flicker by name first. Otherwise DisconnectFlicker would keep setting alpha to 0
	/// or 1 on top of the fade. Restoring alpha to 1 gives the fade a fully visible starting point.
	/// tFadeOut is reset to 0 and mainfadeout is raised; this method changes no alpha after that.
	/// </summary>
	void StartFadeOut() {
		#region Agora
		StopCoroutine("DisconnectFlicker");
		GameObject.Find("MainCanvas").GetComponent<CanvasGroup>().alpha = 1f;		
		tFadeOut = 0f;
		mainfadeout = true;
		#endregion
	}

	/// <summary>
	/// Runs forever in bursts: each blink hides the canvas for 0.03–0.1 s and shows it for 0.1–0.3
	/// s, with a 0.4–0.7 s pause between bursts. It ends only when stopped by the string name, as
	/// StartFadeOut does, or by StopAllCoroutines.
	/// </summary>
	IEnumerator DisconnectFlicker() {
		#region Agora
		CanvasGroup MC = GameObject.Find("MainCanvas").GetComponent<CanvasGroup>();

		MC.alpha = 1;						
		while (true){
			// The integer Range upper bound is exclusive, so max is 2 to 6. The do-while runs
			// while flickerCount <= max, which gives max+1 blinks per burst, that is, 3 to 7.
			int max = UnityEngine.Random.Range(2, 7);
			// flickerCount is a field, not a local, so any other code touching it changes the burst
			// length.
			flickerCount = 0;
			do {
				MC.alpha = 0;
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.03f, 0.1f));
				MC.alpha = 1;
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.3f));
				flickerCount += 1;
			} while (flickerCount <= max);
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.4f, 0.7f));
		}
		#endregion
	}

	/// <summary>
	/// Player-initiated shutdown. Unlike Disconnect, it writes the four off01 lines, whose gaps are
	/// read through GetFloatFromFile, and it does not start DelayedStopBG. The fixed waits are 0.6
	/// s before the first line, 3.8 s of flicker and 4.5 s of fade before Application.Quit.
	/// </summary>
	IEnumerator Disconnectp() {
		#region Agora
		// All three sources are cut at once so that only the disconnect clip started below is
		// heard.
		AS.Stop();
		BG.Stop();
		Idle.Stop();

		WriteText("psaDISCON");
		PlayAudio("COMP000Dp");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(0.6f);
		WriteText("off00");
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl056"));
		WriteText("off01x1");
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl057"));
		WriteText("off01x2");
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl058"));
		WriteText("off01x3");
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl059"));
		WriteText("off01x4");		
		StartCoroutine("DisconnectFlicker");
		yield return new WaitForSeconds(3.8f);
		StartFadeOut();
		yield return new WaitForSeconds(4.5f);
		Application.Quit();						
		#endregion
	}

	/// <summary>
	/// Shutdown used after scheduling a push: it plays the disconnect clip, starts DelayedStopLoop
	/// and DelayedStopBG, shows one line, then flickers for 3.8 s and fades for 4.5 s before
	/// quitting. The total is about 12.2 s.
	/// </summary>
	IEnumerator Disconnect() {
		#region Agora
		AS.Stop();
		BG.Stop();
		Idle.Stop();

		PlayAudio("COMP000D");
		StartCoroutine("DelayedStopLoop");
		StartCoroutine("DelayedStopBG");
		yield return new WaitForSeconds(0.6f);
		WriteText("off00");
		yield return new WaitForSeconds(3.3f);
		StartCoroutine("DisconnectFlicker");
		yield return new WaitForSeconds(3.8f);
		StartFadeOut();
		yield return new WaitForSeconds(4.5f);
		Application.Quit();						
		#endregion
	}

	/// <summary>
	/// Plays the connection clip and reveals con01–con07 on file-driven timings, then waits 1 s and
	/// hands off to a scene. If "E1-SavePoint" exists, the stored string is started as a coroutine
	/// name, so any save must name a coroutine on this behaviour. Otherwise the story starts at
	/// S0001.
	/// </summary>
	public IEnumerator Connect () {
		#region Agora
		PlayAudio("COMP000");		
		yield return new WaitForSeconds(GetFloatFromFile("tms00001"));
		WriteText("con01");
		yield return new WaitForSeconds(GetFloatFromFile("tms00002"));
		WriteText("con02");
		yield return new WaitForSeconds(GetFloatFromFile("tms00003"));
		WriteText("con03");
		yield return new WaitForSeconds(GetFloatFromFile("tms00004"));
		WriteText("con04");
		yield return new WaitForSeconds(GetFloatFromFile("tms00005"));
		WriteText("con05");
		yield return new WaitForSeconds(GetFloatFromFile("tms00006"));
		WriteText("con06");
		yield return new WaitForSeconds(GetFloatFromFile("tms00008"));
		WriteText("con07");
		yield return new WaitForSeconds(1);
		if (PlayerPrefs.HasKey("E1-SavePoint"))
			StartCoroutine(PlayerPrefs.GetString("E1-SavePoint"));
		else
			StartCoroutine("S0001");
		#endregion
	}

	/// <summary>
	/// Variant of the connection sequence that plays COMP000E, stops after con05, flickers, shows
	/// con06B and off00, then fades and quits without starting any scene. The Debug.Log after
	/// Application.Quit runs in the editor, where Quit has no effect.
	/// </summary>
	public IEnumerator ConnectBeforePush () {
		#region Agora
		PlayAudio("COMP000E");
		yield return new WaitForSeconds(GetFloatFromFile("tms00001"));
		WriteText("con01");
		yield return new WaitForSeconds(GetFloatFromFile("tms00002"));
		WriteText("con02");
		yield return new WaitForSeconds(GetFloatFromFile("tms00003"));
		WriteText("con03");
		yield return new WaitForSeconds(GetFloatFromFile("tms00004"));
		WriteText("con04");
		yield return new WaitForSeconds(GetFloatFromFile("tms00005"));
		WriteText("con05");
		// The flicker starts 0.85 s after con05 and keeps running until StartFadeOut stops it.
		yield return new WaitForSeconds(0.85f);
		StartCoroutine("DisconnectFlicker");
		yield return new WaitForSeconds(GetFloatFromFile("tms00006"));
		WriteText("con06B");
		yield return new WaitForSeconds(0.25f);
		WriteText("off00");
		StartFadeOut();
		yield return new WaitForSeconds(4.5f);
		Application.Quit();
		Debug.Log("Exit");
		#endregion
	}

	/// <summary>
	/// CloseTOTL runs before SKP01 so the skip prompt is read with the puzzle screen closed.
	/// BackToPuzzle reverses this with ShowTL.
	/// </summary>
	public void SkipPuzzle () {
		#region Agora
		CloseTOTL();
		StartCoroutine("SKP01");
		#endregion
	}

	/// <summary>
	/// Written as a coroutine so Show2Buttons can name it as a target like the scene coroutines. It
	/// reopens the puzzle view and ends after one frame.
	/// </summary>
	IEnumerator BackToPuzzle () {
		#region Agora
		ShowTL();
		yield return 0;
		#endregion
	}

	/// <summary>
	/// Asks for confirmation before skipping. The branches differ only in the clip, which sets the
	/// location: cabin, woods, snow or dunes. Each then shows skip-p01 and a choice between
	/// BackToPuzzle and SKP02. A PuzzleToSkip value that matches no branch only yields one frame,
	/// so no prompt or buttons appear.
	/// </summary>
	IEnumerator SKP01 () {
		#region Agora
		if (PuzzleToSkip == "OpenBeans") {
			PlayAudio("COMP100SKcabin");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "ClearChimney") {
			PlayAudio("COMP100SKcabin");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "ClearChimney2") {
			PlayAudio("COMP100SKwoods");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "BuildBow") {
			PlayAudio("COMP100SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "BuildJavelin") {
			PlayAudio("COMP100SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "MelodyCrypto") {
			PlayAudio("COMP100SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "NorthStar") {
			PlayAudio("COMP100SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else if (PuzzleToSkip == "FindWater") {
			PlayAudio("COMP100SKdunes");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK01"));
			WriteText("skip-p01");
			Show2Buttons("psa000A", "BackToPuzzle", "psa000B", "SKP02");
		}
		else
			yield return 0;
		#endregion
	}

	/// <summary>
	/// Performs the skip for the puzzle in PuzzleToSkip. The scene after the puzzle is started, the
	/// puzzle's own coroutine is stopped by name, and an Analytics custom event with hasSkipped =
	/// true is sent. The event name need not match the key: MelodyCrypto reports as
	/// PrepareToolSkipped. An unmatched value yields one frame and changes nothing.
	/// </summary>
	IEnumerator SKP02 () {
		#region Agora
		if (PuzzleToSkip == "OpenBeans") {
			PlayAudio("COMP101SKcabin");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S2061");
			// Stopping S2060 by name ends that scene's coroutine, which could otherwise keep
			// running after the jump to S2061. Each branch below follows the same next/previous
			// pairing.
			StopCoroutine("S2060");
			Analytics.CustomEvent("OpenBeansSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "ClearChimney") {
			PlayAudio("COMP101SKcabin");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S2109");
			StopCoroutine("S2108");
			Analytics.CustomEvent("ClearChimney1Skipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "ClearChimney2") {
			PlayAudio("COMP101SKwoods");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S2111");
			StopCoroutine("S2110");
			Analytics.CustomEvent("ClearChimney2Skipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "BuildBow") {
			PlayAudio("COMP101SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S3040");
			StopCoroutine("S3039");
			Analytics.CustomEvent("BuildBowSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "BuildJavelin") {
			PlayAudio("COMP101SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S3049");
			StopCoroutine("S3048");
			Analytics.CustomEvent("BuildJavelinSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "MelodyCrypto") {
			PlayAudio("COMP101SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S3151");
			StopCoroutine("S3150");
			Analytics.CustomEvent("PrepareToolSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "NorthStar") {
			PlayAudio("COMP101SKsnow");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S3240");
			StopCoroutine("S3239");
			Analytics.CustomEvent("NorthStarSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else if (PuzzleToSkip == "FindWater") {
			PlayAudio("COMP101SKdunes");
			yield return new WaitForSeconds(GetFloatFromFile("tmsSK02"));
			WriteText("skip-p02");
			StartCoroutine("S4111");
			StopCoroutine("S4110");
			Analytics.CustomEvent("FindWaterSkipped",
				new Dictionary<string, object>
				{
					{ "hasSkipped", true }
				});
		}
		else
			yield return 0;
		#endregion
	}

	/// <summary>
	/// First story scene: a fixed 12 s after COMP001, it waits until isMainPlaying() returns true
	/// before the next clip. Lines lsa001–lsa004 follow on file timings. It then shows one button
	/// leading to S0002 and starts the COMP002 loop.
	/// </summary>
	public IEnumerator S0001 () {
		#region Agora
		PlayAudio("COMP001");
		yield return new WaitForSeconds(12f);
		yield return new WaitUntil(() => isMainPlaying());
		PlayAudio("COMP001B");
		yield return new WaitForSeconds(GetFloatFromFile("tms00009"));
		WriteText("lsa001x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00010"));
		WriteText("lsa001x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00011"));
		WriteText("lsa002x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00012"));
		WriteText("lsa002x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00013"));
		WriteText("lsa003x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00014"));
		WriteText("lsa003x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00015"));
		WriteText("lsa004");
		yield return new WaitUntil(() => isMainPlaying());
		Show1Button("psa001","S0002");
		PlayLoopedAudio("COMP002");		
		#endregion
	}

	/// <summary>
	/// Each scene from here starts DelayedStopLoop right after its clip, presumably to end the
	/// previous scene's looped audio. The button and new loop are set up only after isMainPlaying()
	/// returns true.
	/// </summary>
	IEnumerator S0002 () {
		#region Agora
		PlayAudio("COMP003");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00016"));
		WriteText("lsa005");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP003B");
		Show1Button("psa002","S0003");
		#endregion
	}

	/// <summary>
	/// After offering the S0004 button, the coroutine does not end. It enters an idle loop that
	/// alternates two idle lines every 20 s plus the clip's text delay, for as long as the player
	/// waits.
	/// </summary>
	IEnumerator S0003 () {
		#region Agora
		PlayAudio("COMP004");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00017"));
		WriteText("lsa007x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00018"));
		WriteText("lsa007x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00019"));
		WriteText("lsa007x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00020"));
		WriteText("lsa007x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms00021"));
		WriteText("lsa007x5");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP004B");
		Show1Button("psa003","S0004");

		// IDLE TEXT AFTER MESSAGE
		while (true) {
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S07-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
			WriteText("ids-S07");
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S03-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
			WriteText("ids-S03");
		}
		#endregion
	}

	/// <summary>
	/// Waits for any idle clip from S0003's loop to finish before stopping that loop. A button
	/// press therefore never cuts off an idle line mid-clip. It also means a new idle clip cannot
	/// start after this point.
	/// </summary>
	IEnumerator S0004 () {
		#region Agora
		yield return new WaitWhile(() => Idle.isPlaying);
		StopCoroutine("S0003");
		PlayAudio("COMP005");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00022"));
		WriteText("lsa008x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00023"));
		WriteText("lsa008x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00024"));
		WriteText("lsa008x3");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP005B");
		// Both choices lead to S0005, so the two answers differ only in the text shown on the
		// buttons.
		Show2Buttons("psa004","S0005","psa004B","S0005");

		// IDLE TEXT AFTER MESSAGE
		while (true) {
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S07-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
			WriteText("ids-S07");
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S03-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
			WriteText("ids-S03");
		}
		#endregion
	}

	/// <summary>
	/// Same pattern as S0004: it lets the current idle clip finish, stops S0004's idle loop by
	/// name, plays the scene and starts a new idle loop of its own.
	/// </summary>
	IEnumerator S0005 () {
		#region Agora
		yield return new WaitWhile(() => Idle.isPlaying);
		StopCoroutine("S0004");
		PlayAudio("COMP006");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00025"));
		WriteText("lsa009x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00026"));
		WriteText("lsa009x2");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP006B");
		Show1Button("psa005","S0006");

		// IDLE TEXT AFTER MESSAGE
		while (true) {
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S07-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
			WriteText("ids-S07");
			yield return new WaitForSeconds(20f);
			PlayIdleAudio("IDS-S03-building1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
			WriteText("ids-S03");
		}
		#endregion
	}

	/// <summary>
	/// Stops S0005's idle loop after any idle clip ends. It starts no idle loop, so S0007 has
	/// nothing to stop.
	/// </summary>
	IEnumerator S0006 () {
		#region Agora
		yield return new WaitWhile(() => Idle.isPlaying);
		StopCoroutine("S0005");
		PlayAudio("COMP007");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00027"));
		WriteText("lsa010x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00028"));
		WriteText("lsa010x2");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP007B");
		Show1Button("psa006","S0007");
		#endregion
	}

	/// <summary>
	/// A longer narration with seven timed lines, ending with one button to S0008.
	/// </summary>
	IEnumerator S0007 () {
		#region Agora
		PlayAudio("COMP008");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00030"));
		WriteText("lsa011x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00031"));
		WriteText("lsa011x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00032"));
		WriteText("lsa011x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00033"));
		WriteText("lsa012x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00034"));
		WriteText("lsa012x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00035"));
		WriteText("lsa012x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00036"));
		WriteText("lsa013");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP008B");
		Show1Button("psa007","S0008");
		#endregion
	}

	/// <summary>
	/// Checkpoint: the save is written before anything else, so a quit during this scene resumes
	/// here through Connect. It continues into S0009 automatically rather than through a button.
	/// </summary>
	IEnumerator S0008 () {
		#region Agora
		SaveGame("S0008");
		PlayAudio("COMP009");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00037"));
		WriteText("lsa014");
		yield return new WaitForSeconds(GetFloatFromFile("tms00038"));
		WriteText("lsa015");
		yield return new WaitUntil(() => isMainPlaying());
		StartCoroutine("S0009");
		#endregion
	}

	/// <summary>
	/// Timed choice: buttons to S0013 and S0014 appear with flickering for 5 s. If neither is
	/// pressed, the buttons are removed, the flicker stops, and 1.5 s later S0010 starts. S0013 and
	/// S0014 stop S0009 by name, which cancels this timeout path when the player does choose.
	/// </summary>
	IEnumerator S0009 () {
		#region Agora
		PlayAudio("COMP009BR");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00039"));
		WriteText("lsa017");
		yield return new WaitForSeconds(GetFloatFromFile("tms00040"));
		WriteText("lsa018");
		yield return new WaitForSeconds(GetFloatFromFile("tms00041"));
		WriteText("lsa018B");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP010");
		Show2Buttons("psa009A","S0013","psa009B","S0014");
		StartCoroutine("StartFlickering");
		yield return new WaitForSeconds(5);
		TurnOffButtons(0);
		StopFlickering();
		yield return new WaitForSeconds(1.5f);
		StartCoroutine("S0010");
		#endregion
	}

	/// <summary>
	/// Reached only when the S0009 timer runs out. It offers a second choice between S0011 and
	/// S0012.
	/// </summary>
	IEnumerator S0010 () {
		#region Agora
		StopCoroutine("S0009");
		PlayAudio("COMP011");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00042"));
		WriteText("lsa019x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00043"));
		WriteText("lsa019x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00044"));
		WriteText("lsa019x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00045"));
		WriteText("lsa020");
		yield return new WaitForSeconds(GetFloatFromFile("tms00046"));
		WriteText("lsa021x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00047"));
		WriteText("lsa021x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00048"));
		WriteText("lsa021x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00049"));
		WriteText("lsa022");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP011B");
		Show2Buttons("psa008A","S0011","psa008B","S0012");	
		#endregion
	}

	/// <summary>
	/// Ending branch: after a fixed 92 s of narration, the retry button is shown pointing back to
	/// S0009. The death loop starts once isMainPlaying() returns true.
	/// </summary>
	IEnumerator S0011 () {
		#region Agora
		PlayAudio("COMP012");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(92f);	
		ShowRetryButton("S0009");	
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("death_loop");
		#endregion
	}

	/// <summary>
	/// Ending branch with one text line, then a fixed 31 s before the retry to S0009 is offered.
	/// </summary>
	IEnumerator S0012 () {
		#region Agora
		PlayAudio("COMP015");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00050"));
		WriteText("lsa026");
		yield return new WaitForSeconds(31f);
		ShowRetryButton("S0009");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("death_loop");
		#endregion
	}

	/// <summary>
	/// Ending branch reached by picking the first S0009 button. It stops the S0009 timer, runs a
	/// long file-timed narration, then after 18 s offers the retry to S0009.
	/// </summary>
	IEnumerator S0013 () {
		#region Agora
		StopCoroutine("S0009");
		PlayAudio("COMP017");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00051"));
		WriteText("lsa027");
		yield return new WaitForSeconds(GetFloatFromFile("tms00052"));
		WriteText("lsa028x1");		
		yield return new WaitForSeconds(GetFloatFromFile("tms00054"));
		WriteText("lsa028x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00055"));
		WriteText("lsa029");
		yield return new WaitForSeconds(GetFloatFromFile("tms00056"));
		WriteText("lsa030x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00057"));
		WriteText("lsa030x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00058"));
		WriteText("ssa004x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00059"));
		WriteText("ssa004x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00060"));
		WriteText("lsa031x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00061"));
		WriteText("lsa031x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00062"));
		WriteText("ssa004x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00063"));
		WriteText("ssa004x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms00064"));
		WriteText("lsa032x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00065"));
		WriteText("lsa032x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00066"));
		WriteText("lsa032x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00067"));
		WriteText("lsa033x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00068"));
		WriteText("lsa033x2");
		yield return new WaitForSeconds(18);
		ShowRetryButton("S0009");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("death_loop");
		#endregion
	}

	/// <summary>
	/// Surviving branch from S0009: it stops the timer, and after the clip it starts the WINDLOOP01
	/// background before the scene loop and the button to S0015.
	/// </summary>
	IEnumerator S0014 () {
		#region Agora
		StopCoroutine("S0009");
		PlayAudio("COMP019");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00069"));
		WriteText("lsa034Bx1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00070"));
		WriteText("lsa034Bx2");
		yield return new WaitUntil(() => isMainPlaying());
		PlayBGAudio("WINDLOOP01");
		PlayLoopedAudio("COMP019B");
		Show1Button("psa010","S0015");
		#endregion
	}

	/// <summary>
	/// Reuses COMP019B as its loop, the same as S0014, and offers one button to S0016.
	/// </summary>
	IEnumerator S0015 () {
		#region Agora
		PlayAudio("COMP020");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00071"));
		WriteText("lsa036");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP019B");
		Show1Button("psa010B","S0016");
		#endregion
	}

	/// <summary>
	/// Last scene here: three timed lines, then the COMP022 loop and a button whose target is
	/// S0017.
	/// </summary>
	IEnumerator S0016 () {
		#region Agora
		PlayAudio("COMP021");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00072"));
		WriteText("lsa037");
		yield return new WaitForSeconds(GetFloatFromFile("tms00073"));
		WriteText("lsa039x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00074"));
		WriteText("lsa039x2");
		yield return new WaitUntil(() => isMainPlaying());
		PlayLoopedAudio("COMP022");
		Show1Button("psa011","S0017");
		#endregion
	}
}
