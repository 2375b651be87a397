/*
 * Plays one stretch of a branching, timed sequence as a chain of coroutines on SoundManager. Each
 * step plays a clip, writes text keys after delays read through GetFloatFromFile, and then either
 * starts the next step by name or offers buttons that name the next coroutine. Two choices, one
 * near the start and one near the end, converge again afterwards. S3152 and S3158 are hubs that
 * offer options and loop idle lines until a chosen branch stops them by name, and S3150 blocks on
 * a puzzle until PrepareToolManager.Check returns 1. Progress is kept in PlayerPrefs string flags
 * set to "true" and a KARMA counter, and SaveGame is called with a step's name.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using Random = UnityEngine.Random;

public partial class SoundManager : MonoBehaviour {
	/// <summary>
	/// Plays COMP444, starts DelayedStopLoop by name, then writes six text keys, each after its own
	/// delay. The delays add up: with delays of 2.0 and 3.5, the first line appears 2.0 s and the
	/// second 5.5 s after the clip starts.
	/// </summary>
	IEnumerator S3146 ()
	{
		PlayAudio ("COMP444");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01495"));
		WriteText ("lsa718");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01496"));
		WriteText ("lsa719x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01498"));
		WriteText ("lsa720");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01499"));
		WriteText ("lsa721");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01500"));
		WriteText ("lsa722x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01501"));
		WriteText ("lsa722x2");
		// WaitUntil checks isMainPlaying() once per frame and resumes on the first true result, so
		// the looped clip and the buttons only come after that.
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP438");
		// Each button pairs a label key with the name of a coroutine in this class. Both choices,
		// S3147 and S3148, end by starting S3149, so this choice only changes the clip and lines
		// played.
		Show2Buttons ("psa339A", "S3147", "psa339B", "S3148");
	}
	IEnumerator S3147 ()
	{
		PlayAudio ("COMP445");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01502"));
		WriteText ("lsa723x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01503"));
		WriteText ("lsa723x2");
		yield return new WaitUntil (() => isMainPlaying());
		// Every step here is started by string name, so renaming a coroutine method needs the
		// matching strings changed too, or the chain stops at this point.
		StartCoroutine ("S3149");
	}
	IEnumerator S3148 ()
	{
		PlayAudio ("COMP446");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01504"));
		WriteText ("lsa724x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01505"));
		WriteText ("lsa724x2");
		yield return new WaitUntil (() => isMainPlaying());
		StartCoroutine ("S3149");
	}
	/// <summary>
	/// Saves under its own name before playing anything, then switches the background to
	/// WINDLOOP02. Once the lines are written, it runs straight into the puzzle in S3150 with no
	/// button.
	/// </summary>
	IEnumerator S3149 ()
	{
		SaveGame ("S3149");
		PlayBGAudio ("WINDLOOP02");
		PlayAudio ("COMP447");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01506"));
		WriteText ("lsa725x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01507"));
		WriteText ("lsa725x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP426");
		StartCoroutine ("S3150");
	}
	IEnumerator S3150 ()
	{
		// PuzzleToSkip and isPlayingMelodyCrypto are set as the panel opens; S3151 resets both
		// after the puzzle.
		ShowMelodyCryptoPanel ();
		PuzzleToSkip = "MelodyCrypto";
		isPlayingMelodyCrypto = true;
		// The predicate runs every frame, calling GetComponent and Check each time. The coroutine
		// stays here until Check returns 1; any other return value keeps it waiting.
		yield return new WaitUntil (() => MelodyCryptoPanel.GetComponent <PrepareToolManager>().Check () == 1);
		// Reached only after Check returns 1, and the event's hasSkipped value is the literal
		// false.
		Analytics.CustomEvent ("PrepareToolSkipped", new Dictionary <string, object>{
		              {"hasSkipped", false}
		         });
		yield return new WaitForSeconds (1.0F);
		StartCoroutine ("S3151");
	}
	IEnumerator S3151 ()
	{
		// Undoes the puzzle state from S3150: stops Loop, empties PuzzleToSkip, calls CloseTOTL
		// and clears isPlayingMelodyCrypto, and only then calls SaveGame under S3151.
		PlayBGAudio ("WINDLOOP02");
		Loop.Stop();
		PuzzleToSkip = String.Empty;
		CloseTOTL();
		isPlayingMelodyCrypto = false;
		SaveGame ("S3151");
		PlayAudio ("COMP449");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01509"));
		WriteText ("lsa727x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01510"));
		WriteText ("lsa727x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01511"));
		WriteText ("lsa728x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01512"));
		WriteText ("lsa728x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01513"));
		WriteText ("lsa728x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01514"));
		WriteText ("lsa729");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01515"));
		WriteText ("lsa730");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		StartCoroutine ("S3152");
	}
	IEnumerator S3152 ()
	{
		// PlayerPrefs.GetString returns an empty string for a missing key, so an unset STAGDOWN
		// offers both options. Once S3153 has stored "true", only the psa340B option remains, and
		// it leads to S3155 instead of S3154.
		if (PlayerPrefs.GetString ("STAGDOWN") != "true") {
			Show2Buttons ("psa340A", "S3153", "psa340B", "S3154");
		} else {
			Show1Button ("psa340B", "S3155");
		}
		// This idle loop runs until a branch calls StopCoroutine("S3152"). One cycle is three 20 s
		// waits, each followed by an idle clip and its timed text; with four file delays of 1 s
		// each, a cycle takes about 64 s.
		while (true) {
			yield return new WaitForSeconds (20F);
			PlayIdleAudio ("IDS-H02-woods2");
			yield return new WaitForSeconds (GetFloatFromFile ("tmsidl017"));
			WriteText ("ids-H02");
			yield return new WaitForSeconds (20F);
			PlayIdleAudio ("IDS-H06-woods2");
			yield return new WaitForSeconds (GetFloatFromFile ("tmsidl021"));
			WriteText ("ids-H06x1");
			yield return new WaitForSeconds (GetFloatFromFile ("tmsidl022"));
			WriteText ("ids-H06x2");
			yield return new WaitForSeconds (20F);
			PlayIdleAudio ("IDS-H03-woods2");
			yield return new WaitForSeconds (GetFloatFromFile ("tmsidl018"));
			WriteText ("ids-H03");
		}
	}
	IEnumerator S3153 ()
	{
		// Lets an idle clip that is already playing finish before the hub is stopped; the hub's
		// loop keeps running during this wait. StopCoroutine with a string stops every coroutine
		// started under that name on this component.
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3152");
		PlayAudio ("COMP451");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01516"));
		WriteText ("lsa731");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01517"));
		WriteText ("lsa732x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01518"));
		WriteText ("lsa732x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01519"));
		WriteText ("lsa732x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01520"));
		WriteText ("lsa734x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01521"));
		WriteText ("lsa734x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01522"));
		WriteText ("lsa735x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01523"));
		WriteText ("lsa735x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01524"));
		WriteText ("lsa736");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		// STAGDOWN is stored before S3152 restarts, so the restarted hub takes its single-button
		// path and does not offer this branch again while the flag stays true.
		PlayerPrefs.SetString ("STAGDOWN", "true");
		StartCoroutine ("S3152");
	}
	IEnumerator S3154 ()
	{
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3152");
		PlayAudio ("COMP453");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01525"));
		WriteText ("lsa737x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01526"));
		WriteText ("lsa737x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01527"));
		WriteText ("lsa738x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01528"));
		WriteText ("lsa738x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01529"));
		WriteText ("lsa739x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01530"));
		WriteText ("lsa739x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01531"));
		WriteText ("lsa740");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		Show1Button ("psa342", "S3156");
	}
	IEnumerator S3155 ()
	{
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3152");
		// Uses the same opening lines and timing keys (tms01525, tms01526) as S3154, but with the
		// COMP453B clip and its own final line. Both branches then offer psa342, which leads to
		// S3156.
		PlayAudio ("COMP453B");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01525"));
		WriteText ("lsa737x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01526"));
		WriteText ("lsa737x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01531B"));
		WriteText ("lsa740B");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		Show1Button ("psa342", "S3156");
	}
	IEnumerator S3156 ()
	{
		// S3156 and S3183 to S3185 are plain links: each waits 1.5 s and then offers a single
		// button naming the next step.
		yield return new WaitForSeconds (1.5F);
		Show1Button ("psa343", "S3157");
	}
	IEnumerator S3157 ()
	{
		PlayAudio ("COMP454");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01532"));
		WriteText ("lsa741x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01533"));
		WriteText ("lsa741x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		StartCoroutine ("S3158");
	}
	IEnumerator S3158 ()
	{
		PlayBGAudio ("WINDLOOP02");
		// Only LUNGS_DONE, LIVER_DONE and HEART_DONE are checked: when all three are "true", the
		// hub goes to S3179 whatever the other seven flags hold. Otherwise it lists one option for
		// each task whose flag is not "true", then loops the same idle lines as S3152 until a task
		// branch stops it.
		if (PlayerPrefs.GetString ("LUNGS_DONE") == "true" && PlayerPrefs.GetString ("LIVER_DONE") == "true" && PlayerPrefs.GetString ("HEART_DONE") == "true") {
			// S3179 runs up to its first yield before the ClearTaskList call here is reached, and
			// S3179 clears the list itself as well. This branch adds no options and ends without
			// the idle loop.
			StartCoroutine ("S3179");
			ClearTaskList ();
		} else {
			// Options are added in this fixed order, which is not the order of the S-numbers. Each
			// call pairs a task string with the coroutine that shows that task's confirm button.
			if (PlayerPrefs.GetString ("EYES_DONE") != "true") {
				TaskListOption ("EYES", "S3159");
			}
			if (PlayerPrefs.GetString ("SKIN_DONE") != "true") {
				TaskListOption ("SKIN", "S3161");
			}
			if (PlayerPrefs.GetString ("HEART_DONE") != "true") {
				TaskListOption ("HEART", "S3177");
			}
			if (PlayerPrefs.GetString ("HOOVES_DONE") != "true") {
				TaskListOption ("HOOVES", "S3163");
			}
			if (PlayerPrefs.GetString ("GUTS_DONE") != "true") {
				TaskListOption ("GUTS", "S3165");
			}
			if (PlayerPrefs.GetString ("KIDNEYS_DONE") != "true") {
				TaskListOption ("KIDNEYS", "S3175");
			}
			if (PlayerPrefs.GetString ("ARTERIES_DONE") != "true") {
				TaskListOption ("ARTERIES", "S3167");
			}
			if (PlayerPrefs.GetString ("LEG_DONE") != "true") {
				TaskListOption ("LEG", "S3169");
			}
			if (PlayerPrefs.GetString ("LUNGS_DONE") != "true") {
				TaskListOption ("LUNGS", "S3171");
			}
			if (PlayerPrefs.GetString ("LIVER_DONE") != "true") {
				TaskListOption ("LIVER", "S3173");
			}
			while (true) {
				yield return new WaitForSeconds (20F);
				PlayIdleAudio ("IDS-H02-woods2");
				yield return new WaitForSeconds (GetFloatFromFile ("tmsidl017"));
				WriteText ("ids-H02");
				yield return new WaitForSeconds (20F);
				PlayIdleAudio ("IDS-H06-woods2");
				yield return new WaitForSeconds (GetFloatFromFile ("tmsidl021"));
				WriteText ("ids-H06x1");
				yield return new WaitForSeconds (GetFloatFromFile ("tmsidl022"));
				WriteText ("ids-H06x2");
				yield return new WaitForSeconds (20F);
				PlayIdleAudio ("IDS-H03-woods2");
				yield return new WaitForSeconds (GetFloatFromFile ("tmsidl018"));
				WriteText ("ids-H03");
			}
		}
	}
	IEnumerator S3159 ()
	{
		// Each odd-numbered task step from S3159 to S3177 only shows one confirm button. The yield
		// return 0 makes the method an iterator that StartCoroutine can run, pausing one frame
		// after the button.
		Show1Button ("psa343B", "S3160");
		yield return 0;
	}
	IEnumerator S3160 ()
	{ 
		// Every task branch except SKIN follows this pattern: clear the list, wait out any idle
		// clip, stop the hub by name, play the task's clip and lines, set its flag, then restart
		// S3158. Setting the flag before the restart drops the finished task from the rebuilt list
		// and lets the three-flag check pass.
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP455");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01534"));
		WriteText ("lsa742");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("EYES_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3161 ()
	{
		Show1Button ("psa343C", "S3162");
		yield return 0;
	}
	IEnumerator S3162 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP456");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01535"));
		WriteText ("lsa743x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01537"));
		WriteText ("lsa743x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01538"));
		WriteText ("lsa743x4");
		yield return new WaitUntil (() => isMainPlaying());
		// Unlike the other task branches, this one plays CODEPHRASE after its lines, waits 1 s,
		// then polls isMainPlaying again.
		PlayAudio ("CODEPHRASE");
		yield return new WaitForSeconds (1.0f);
		yield return new WaitUntil (() => isMainPlaying());
		// SKIN_DONE is stored, then SaveGame receives the hub's name rather than this step's
		// before DisconnectPush(1020) is called. No coroutine is started afterwards, so S3158 is
		// not restarted here.
		PlayerPrefs.SetString ("SKIN_DONE", "true");
		SaveGame ("S3158");
		DisconnectPush(1020);
	}
	IEnumerator S3163 ()
	{
		Show1Button ("psa343D", "S3164");
		yield return 0;
	}
	IEnumerator S3164 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP457");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01539"));
		WriteText ("lsa745x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01540"));
		WriteText ("lsa745x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("HOOVES_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3165 ()
	{
		Show1Button ("psa343E", "S3166");
		yield return 0;
	}
	IEnumerator S3166 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP458");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01541"));
		WriteText ("lsa746x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01542"));
		WriteText ("lsa746x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("GUTS_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3167 ()
	{
		Show1Button ("psa343F", "S3168");
		yield return 0;
	}
	IEnumerator S3168 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP459");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01543"));
		WriteText ("lsa747x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01545"));
		WriteText ("lsa748");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("ARTERIES_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3169 ()
	{
		Show1Button ("psa343G", "S3170");
		yield return 0;
	}
	IEnumerator S3170 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP460");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01546"));
		WriteText ("lsa749");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01547"));
		WriteText ("lsa750");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01548"));
		WriteText ("lsa751x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01549"));
		WriteText ("lsa751x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("LEG_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3171 ()
	{
		Show1Button ("psa343H", "S3172");
		yield return 0;
	}
	IEnumerator S3172 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP462");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01550"));
		WriteText ("lsa752x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01551"));
		WriteText ("lsa752x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("LUNGS_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3173 ()
	{
		Show1Button ("psa343I", "S3174");
		yield return 0;
	}
	IEnumerator S3174 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP463");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01552"));
		WriteText ("lsa753x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01553"));
		WriteText ("lsa753x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01554"));
		WriteText ("lsa753x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01555"));
		WriteText ("lsa753x4");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("LIVER_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3175 ()
	{
		Show1Button ("psa343J", "S3176");
		yield return 0;
	}
	IEnumerator S3176 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP464");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01556"));
		WriteText ("lsa754x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01557"));
		WriteText ("lsa754x2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		PlayerPrefs.SetString ("KIDNEYS_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3177 ()
	{
		Show1Button ("psa343K", "S3178");
		yield return 0;
	}
	IEnumerator S3178 ()
	{
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ("S3158");
		PlayAudio ("COMP465");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01558"));
		WriteText ("lsa755x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01559"));
		WriteText ("lsa755x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01560"));
		WriteText ("lsa755x3");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP450");
		// HEART_DONE is one of the three flags the hub checks, so finishing this task after LUNGS
		// and LIVER sends the restarted S3158 on to S3179.
		PlayerPrefs.SetString ("HEART_DONE", "true");
		StartCoroutine ("S3158");
	}
	IEnumerator S3179 ()
	{
		// Clears the task list and saves under S3179 before the long run of timed lines. The
		// COMP467 loop it starts at the end is restarted in the same way by S3180, S3181, S3182
		// and S3186.
		ClearTaskList ();
		SaveGame ("S3179");
		PlayBGAudio ("WINDLOOP02");
		PlayAudio ("COMP466");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01561"));
		WriteText ("lsa756x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01562"));
		WriteText ("lsa756x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01563"));
		WriteText ("lsa757x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01564"));
		WriteText ("lsa757x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01566"));
		WriteText ("lsa758x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01567"));
		WriteText ("lsa758x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01569"));
		WriteText ("lsa759x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01570"));
		WriteText ("lsa759x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01571"));
		WriteText ("lsa759x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01573"));
		WriteText ("lsa760x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01574"));
		WriteText ("lsa760x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01575"));
		WriteText ("lsa760x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01576"));
		WriteText ("lsa760x4");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01577"));
		WriteText ("lsa760x5");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01578"));
		WriteText ("lsa761");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP467");
		Show1Button ("psa344", "S3180");
	}
	IEnumerator S3180 ()
	{
		PlayAudio ("COMP468");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01579"));
		WriteText ("lsa762");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01580"));
		WriteText ("lsa763x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01582"));
		WriteText ("lsa763x3");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01583"));
		WriteText ("lsa763x4");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01585"));
		WriteText ("lsa764x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01586"));
		WriteText ("lsa764x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01588"));
		WriteText ("lsa764x4");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01589"));
		WriteText ("lsa765x1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01590"));
		WriteText ("lsa765x2");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01591"));
		WriteText ("lsa766");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP467");
		// Both options lead to S3183 after their own lines; only S3182 changes KARMA.
		Show2Buttons ("psa345A", "S3181", "psa345B", "S3182");
	}
	IEnumerator S3181 ()
	{
		PlayAudio ("COMP469");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01592"));
		WriteText ("lsa767Ax1");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01593"));
		WriteText ("lsa767Ax2");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP467");
		Show1Button ("psa346A", "S3183");
	}
	IEnumerator S3182 ()
	{
		PlayAudio ("COMP469B");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01594"));
		WriteText ("lsa767B");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP467");
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first pick stores 1 and each
		// later pick adds one more.
		PlayerPrefs.SetInt("KARMA", PlayerPrefs.GetInt("KARMA") + 1);
		Show1Button ("psa346B", "S3183");
	}
	IEnumerator S3183 ()
	{
		yield return new WaitForSeconds (1.5F);
		Show1Button ("psa347", "S3184");
	}
	IEnumerator S3184 ()
	{
		yield return new WaitForSeconds (1.5F);
		Show1Button ("psa348", "S3185");
	}
	IEnumerator S3185 ()
	{
		yield return new WaitForSeconds (1.5F);
		Show1Button ("psa349", "S3186");
	}
	IEnumerator S3186 ()
	{
		// The last step in this chain plays COMP470 with one timed line, resumes the COMP467 loop
		// and offers psa350, whose button names S3187.
		PlayAudio ("COMP470");
		StartCoroutine ("DelayedStopLoop");
		yield return new WaitForSeconds (GetFloatFromFile ("tms01595"));
		WriteText ("lsa768x1");
		yield return new WaitUntil (() => isMainPlaying());
		PlayLoopedAudio ("COMP467");
		Show1Button ("psa350", "S3187");
	}
}
