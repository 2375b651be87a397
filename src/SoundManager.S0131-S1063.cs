/*
 * Scene steps for this chapter, each written as a coroutine. A typical step plays a voice clip
 * with PlayAudio and starts DelayedStopLoop next to it. It then shows subtitle keys with
 * WriteText, each after a delay read by GetFloatFromFile, and waits until isMainPlaying() returns
 * true. Finally it starts a looped clip and either starts the next step or calls Show1Button,
 * Show2Buttons or Show3Buttons with the name of the step that follows. Steps are linked only by
 * string names, so StartCoroutine, StopCoroutine and button targets must match method names
 * exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public partial class SoundManager : MonoBehaviour
{
#region "Scene Signature Dialog"
	
	/// <summary>
	/// Monologue step: six subtitles timed from the file, then a persistent flag, then a hand-off
	/// to S0117 with no button in between.
	/// </summary>
	private IEnumerator S0131()
	{
		//Monologue Nextu
		PlayAudio("COMP064");
		// Started by string name, so DelayedStopLoop runs alongside this coroutine rather than
		// before it, and it can be stopped by name from elsewhere.
		StartCoroutine("DelayedStopLoop");
		
		// Each delay counts from the previous subtitle, not from the clip start, so the delays add
		// up. If tms00404 were 2 and tms00406 were 3, lsa130x1 would appear at 2 s and lsa131 at 5
		// s.
		yield return new WaitForSeconds(GetFloatFromFile("tms00404"));
		WriteText("lsa130x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00406"));
		WriteText("lsa131");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00407"));
		WriteText("lsa132x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00409"));
		WriteText("lsa132x2");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00410"));
		WriteText("lsa133x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00411"));
		WriteText("lsa133x2");
		
		// WaitUntil calls the lambda once per frame and resumes on the first frame it returns
		// true. If it never returns true, the step stops here and nothing below runs.
		yield return new WaitUntil(() => isMainPlaying ());

		//Delete gen door scene
		PlayerPrefs.SetString("HIDEANDWAIT_DONE", "true");
		// The flag is stored as the string "true", not as a number, so readers must compare
		// strings. It is written before S0117 starts and stays in PlayerPrefs even if S0117 is
		// interrupted.
		StartCoroutine("S0117");
	}
	
	//Chap1 Reunion part start.
	
	private IEnumerator S1000()
	{
		//Sakura Gunshot
		PlayAudio("COMP153B");
		// Shares its subtitle keys and timing keys with S1001. Only the clip, the looped track and
		// the next step differ.
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl006"));
		WriteText("connect01x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl007"));
		WriteText("connect01x2");
	
		yield return new WaitUntil(() => isMainPlaying ());
	
		//Loop Troops BomB
		PlayLoopedAudio("COMP123");

		// Continues straight into S1084 with no button. S1001 goes to S2003 instead, so the
		// COMP123 and COMP164 loops belong to separate branches.
		StartCoroutine("S1084");
	}
	
	/// <summary>
	/// Twin of S1000 that plays COMP153C, loops COMP164 and branches to S2003.
	/// </summary>
	private IEnumerator S1001()
	{
		//Sakura Gunshot
		PlayAudio("COMP153C");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl006"));
		WriteText("connect01x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tmsidl007"));
		WriteText("connect01x2");		
	
		yield return new WaitUntil(() => isMainPlaying ());
	
		//Loop Troops BomB
		PlayLoopedAudio("COMP164");

		StartCoroutine("S2003");
	}
	
	/// <summary>
	/// Shows one button whose target is S1003. The button is shown at once, before the first yield.
	/// </summary>
	private IEnumerator S1002 ()
	{
	
		Show1Button("psa127H2", "S1003");
		// Makes the method an iterator. The coroutine resumes one frame later and then ends, and
		// the button stays up.
		yield return 0;
	}
	/// <summary>
	/// Reached from the S1002 button. It clears the task list, waits for the idle clip, stops the
	/// S0036 loop, then plays a clip and moves into the S1084 branch.
	/// </summary>
	private IEnumerator S1003()
	{
		ClearTaskList ();
		
		// Holds until Idle stops playing, so the new clip does not overlap the idle audio. If Idle
		// loops forever, this step never continues.
		yield return new WaitWhile (() => Idle.isPlaying);
		// The string overload only stops a coroutine that was started by the string overload on
		// this same component, such as the StartCoroutine("S0036") calls in S1007 and S1009.
		StopCoroutine("S0036");
		
		PlayAudio ("COMP153BB");
		StartCoroutine("DelayedStopLoop");
		// Starts the background stop as well as the loop stop. S1007 and S1009 start only the loop
		// stop.
		StartCoroutine("DelayedStopBG");
		
		// The isMainPlaying check is not made until one second of scaled game time has passed. A
		// Time.timeScale of 0 would hold the step here.
		yield return new WaitForSeconds(1);
		yield return new WaitUntil(() => isMainPlaying());
		
		//Loop Troops BomB
		PlayLoopedAudio ("COMP123");

		StartCoroutine("S1084");
	}
	
	
	/// <summary>
	/// Twin of S1002 that leads into S1005 and the S2003 branch.
	/// </summary>
	private IEnumerator S1004()
	{
		Show1Button("psa127H2", "S1005");
		yield return 0;
	}
	/// <summary>
	/// Same sequence as S1003, but with the COMP153CC clip, the COMP164 loop and S2003 as the next
	/// step.
	/// </summary>
	private IEnumerator S1005()
	{
		ClearTaskList ();
		
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine("S0036");
		
		PlayAudio ("COMP153CC");
		StartCoroutine("DelayedStopLoop");
		StartCoroutine("DelayedStopBG");
		
		yield return new WaitForSeconds(1);
		yield return new WaitUntil(() => isMainPlaying());
		
		//Loop Troops BomB
		PlayLoopedAudio ("COMP164");

		StartCoroutine("S2003");
	}

	private IEnumerator S1006()
	{
	
		// Single button leading to S1007.
		Show1Button("psa127H", "S1007");
		yield return 0;
	}
	
	/// <summary>
	/// Plays one line with one subtitle, then restarts the wind background and S0036.
	/// </summary>
	private IEnumerator S1007()
	{
		ClearTaskList();
		//Sakura whar?
		PlayAudio("COMP130");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00575"));
		WriteText("lsa229B");
		
		//show battle menu
		yield return new WaitUntil(() => isMainPlaying());
		
		// The wind background is started before S0036 is restarted. S0036 is the coroutine that
		// S1003, S1005 and S1011 stop by name.
		PlayBGAudio("WINDLOOP01");
		StartCoroutine("S0036");
	}
	
	private IEnumerator S1008 ()
	{
	
		// Single button leading to S1009.
		Show1Button("psa127H", "S1009");
		yield return 0;
	}
	
	/// <summary>
	/// Branch-side counterpart of S1007. It waits for Idle, stops S2003 instead of S0036, plays
	/// COMP153D and then hands back to S0036.
	/// </summary>
	private IEnumerator S1009()
	{
		ClearTaskList ();
		
		yield return new WaitWhile (() => Idle.isPlaying);
		// Stops the S2003 coroutine that S1001 and S1005 start by name. Any other coroutine of
		// that name on this component stops too.
		StopCoroutine("S2003");
		
		PlayAudio ("COMP153D");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(1);
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayBGAudio ("WINDLOOP01");
		StartCoroutine("S0036");
	}
	
	private IEnumerator S1010()
	{
		// Single button leading to S1011.
		Show1Button("psa055", "S1011");
		yield return 0;
	}
	
	/// <summary>
	/// Leaves the idle loops behind and offers the button that starts the chapter part in S1012.
	/// </summary>
	private IEnumerator S1011() //Додзё
	{
		ClearTaskList ();
		
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine("S0036");
		// Stops both S0036 and S0035 by name. Stopping a coroutine that is not running has no
		// effect, so this is harmless when either one is absent.
		StopCoroutine("S0035");
		
		// Fixed 1.5 s pause with no audio before the button, the same pattern used by the short
		// choice-only steps further down.
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa056", "S1012");
	}
	
	private IEnumerator S1012()
	{
		// Passes this coroutine's own name as the argument before any audio starts.
		SaveGame ("S1012");
		
		// Starts the wind background here, which S1015 later stops through DelayedStopBG and S1016
		// starts again.
		PlayBGAudio ("WINDLOOP01");
		
		//="章の属性：Sakura Solo"
		//Sakura chapter part 1.
		PlayAudio("COMP065");	
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00412"));
		WriteText("lsa134x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00413"));
		WriteText("lsa134x2");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00414"));
		WriteText("lsa135");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00415"));
		WriteText("lsa136");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		//="キャラ属性：Sakura"
		PlayLoopedAudio("COMP065B");
		// The loop starts before the button, so COMP065B plays while the player decides.
		Show1Button("psa057", "S1013");
	}
	
	
	/// <summary>
	/// Longest monologue in the chapter: fifteen subtitles, each delay adding to the last, then the
	/// same loop-and-button ending as S1012.
	/// </summary>
	private IEnumerator S1013()
	{
		//Sakura Knev podoidi
		PlayAudio("COMP066");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00416"));
		WriteText("lsa137x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00417"));
		WriteText("lsa137x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00418"));
		WriteText("lsa137x3");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00419"));
		WriteText("lsa137x4");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00420"));
		WriteText("lsa138x1");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00421"));
		WriteText("lsa138x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00422"));
		WriteText("lsa138x3");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00423"));
		WriteText("lsa139x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00424"));
		WriteText("lsa139x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00425"));
		WriteText("lsa139x3");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00426"));
		WriteText("lsa139x4");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00427"));
		WriteText("lsa140x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00428"));
		WriteText("lsa140x2");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00430"));
		WriteText("lsa141x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00431"));
		WriteText("lsa141x2");
	
		//="キャラ属性：Sakura"
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP065B");
		// Both S1012 and this step loop COMP065B, and each hands control to the next step only
		// through its button.
		Show1Button("psa058", "S1014");
	}
	
	/// <summary>
	/// Two subtitles, then a choice of two buttons.
	/// </summary>
	private IEnumerator S1014()
	{
		//Sakura To bil Mary
		PlayAudio("COMP067");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00432"));
		WriteText("lsa142x1");
		
		//="キャラ属性：Mary"
		yield return new WaitForSeconds(GetFloatFromFile("tms00433"));
		WriteText("lsa142x2");
		
		
		yield return new WaitUntil(() => isMainPlaying());

		PlayLoopedAudio("COMP065B");
		// Both options name S1015, so either choice leads to the same next step and only the label
		// differs.
		Show2Buttons("psa059A", "S1015", "psa059B", "S1015");
	}
	
	/// <summary>
	/// Ends the COMP065B section: it stops the loop and background through the two delayed stops
	/// and switches the loop to COMP070.
	/// </summary>
	private IEnumerator S1015()
	{
		//Sakura vot 3 varianta
		PlayAudio("COMP068");
		StartCoroutine("DelayedStopLoop");
		// Stops the wind background. It stays off until S1016 calls PlayBGAudio again.
		StartCoroutine("DelayedStopBG");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00434"));
		WriteText("lsa143x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00435"));
		WriteText("lsa143x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00436"));
		WriteText("lsa143x3");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00437"));
		WriteText("lsa144");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00438"));
		WriteText("lsa145x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00439"));
		WriteText("lsa145x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00440"));
		WriteText("lsa145x3");
		
		//="キャラ属性：Sakura"
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP070");
		Show1Button("psa060", "S1016");
	}
	
	private IEnumerator S1016()
	{
		//Sakura gde ya?, eevee touch
		PlayAudio("COMP071");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00441"));
		WriteText("lsa146");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00442"));
		WriteText("lsa147");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00443"));
		WriteText("lsa148");
		
		
		yield return new WaitUntil(() => isMainPlaying());

		// The background is restored before the new loop starts, so both play under the S1017
		// button.
		PlayBGAudio("WINDLOOP01");
		PlayLoopedAudio("COMP073");
		Show1Button("psa061", "S1017");
	}
	
	private IEnumerator S1017()
	{
		//Sakura chtobti eto bilo na samom dele
		PlayAudio("COMP074");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds(GetFloatFromFile("tms00444"));
		WriteText("lsa150C");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		//="キャラ属性："
		PlayLoopedAudio("COMP073");
		Show1Button("psa062", "S1018");
	}
	
	private IEnumerator S1018()
	{
		//Vibor
		yield return new WaitForSeconds(1.5f);
		// Choice-only step: it waits 1.5 s and then shows one button, with no clip or subtitle.
		Show1Button("psa063", "S1019");
	}
	
	private IEnumerator S1019()
	{
		//Sakura esheshxeeeee
		PlayAudio("COMP075");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds(GetFloatFromFile("tms00445"));
		WriteText("lsa151");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00446"));
		WriteText("lsa152");
		
		
		yield return new WaitUntil(() => isMainPlaying());
	
		
		PlayLoopedAudio("COMP076");
		Show1Button("psa064", "S1020");
	}
	
	private IEnumerator S1020()
	{
		//Sakura chtobb idee nuda storoney
		PlayAudio("COMP077");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00447"));
		WriteText("lsa153x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00448"));
		WriteText("lsa153x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00449"));
		WriteText("lsa154");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP078");
		Show1Button("psa065", "S1021");
	}
	
	private IEnumerator S1021()
	{
		//Sakura est podozriniya
		PlayAudio("COMP079");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00450"));
		WriteText("lsa155");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00451"));
		WriteText("lsa156x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00452"));
		WriteText("lsa156x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00453"));
		WriteText("lsa156x3");

		
		yield return new WaitForSeconds(GetFloatFromFile("tms00454"));
		WriteText("lsa157x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00455"));
		WriteText("lsa157x2");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP078");
		Show1Button("psa066", "S1022");
	}
	
	private IEnumerator S1022()
	{
		//Sakura pozvolite
		PlayAudio("COMP082");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00456"));
		WriteText("lsa158x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00457"));
		WriteText("lsa158x2");
		
		//="キャラ属性："
		yield return new WaitForSeconds(GetFloatFromFile("tms00458"));
		WriteText("lsa159");

		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		// Starts the S1023 menu directly, without a button, once the line ends.
		StartCoroutine("S1023");	
	}
	
	/// <summary>
	/// Menu hub with three options. S1024 and S1030 come back here, and only the S1031 path moves
	/// on.
	/// </summary>
	private IEnumerator S1023()
	{
		// Labels and targets are passed in pairs, so each label is followed by the name of the
		// step its button leads to.
		Show3Buttons("psa067A", "S1024", "psa067B", "S1025", "psa067C", "S1031");		
		yield return 0;
	}
	
	private IEnumerator S1024()
	{
		//Sakura durak i slabak w schite predmeta
		PlayAudio("COMP084");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00459"));
		WriteText("lsa160");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00460"));
		WriteText("lsa161");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		// Returns to the hub, so the player can pick again. COMP083 restarts each time this path
		// is taken.
		StartCoroutine("S1023");
	}
	
	private IEnumerator S1025()
	{
		//vibor
		yield return new WaitForSeconds(1.5f);
		// Start of the second option: a pause, then the first of several single-button steps
		// ending in S1030.
		Show1Button("psa069", "S1026");
	}
	
	private IEnumerator S1026()
	{
		//Sakura esheshxeeeee
		PlayAudio("COMP085");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00461"));
		WriteText("lsa162x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00462"));
		WriteText("lsa162x2");

		//="＝スキル表示"
		yield return new WaitForSeconds(GetFloatFromFile("tms00464"));
		WriteText("lsa163x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00465"));
		WriteText("lsa163x2");
		
		//="＝\nジョーカー使用"
		yield return new WaitForSeconds(GetFloatFromFile("tms00467"));
		WriteText("lsa164x1");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		// Changes the loop to COMP086 for S1026 to S1029, before S1030 switches it back to
		// COMP083.
		PlayLoopedAudio("COMP086");
		Show1Button("psa071", "S1027");
	}
	
	private IEnumerator S1027()
	{
		//Vibor
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa072", "S1028");
	}
	
	private IEnumerator S1028()
	{
		//Sakura ladno jokers
		PlayAudio("COMP087");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00469"));
		WriteText("lsa165x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00470"));
		WriteText("lsa165x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00471"));
		WriteText("lsa165x3");

		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP086");
		Show1Button("psa073", "S1029");
	}
	
	private IEnumerator S1029()
	{
		//Vibor
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa074", "S1030");
	}
	
	private IEnumerator S1030()
	{
		//Sakura tut
		PlayAudio("COMP088");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00472"));
		WriteText("lsa166");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		// Second way back into the S1023 hub, restoring the hub's COMP083 loop first.
		StartCoroutine("S1023");
	}
	
	/// <summary>
	/// Third hub option. Eight subtitles, then it moves on to the second hub, S1032, instead of
	/// returning to S1023.
	/// </summary>
	private IEnumerator S1031()
	{
		//Sakura adress ep boli head mary rytje amneziya
		PlayAudio("COMP089");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00473"));
		WriteText("lsa167");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00474"));
		WriteText("lsa168");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00475"));
		WriteText("lsa169x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00476"));
		WriteText("lsa169x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00477"));
		WriteText("lsa169x3");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00478"));
		WriteText("lsa169x4");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00479"));
		WriteText("lsa169x5");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00480"));
		WriteText("lsa169x6");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		// Hand-off is again direct, with no button, as with S1022 starting S1023.
		StartCoroutine("S1032");
	}
	
	/// <summary>
	/// Second menu hub with two options. S1033 starts a chain that S1042 brings back here, and
	/// S1043 leaves the loop.
	/// </summary>
	private IEnumerator S1032()
	{
		Show2Buttons("psa067CA", "S1033", "psa067CB", "S1043");
		yield return 0;
	}
	private IEnumerator S1033()
	{
		//Sakura a mogy
		PlayAudio("COMP090");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00481"));
		WriteText("lsa170");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		Show1Button("psa078", "S1034");
	}
	
	private IEnumerator S1034()
	{
		//Sakura da pro magy, eee nu nekogda to uznat
		PlayAudio("COMP091");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00482"));
		WriteText("lsa171x1");

		yield return new WaitForSeconds(GetFloatFromFile("tms00483"));
		WriteText("lsa171x2");

		
		yield return new WaitUntil(() => isMainPlaying());
		
		// From here until S1041 the loop alternates between COMP086B and COMP094. Each step
		// restarts whichever track its own line ends on.
		PlayLoopedAudio("COMP086B");
		Show1Button("psa079", "S1035");
	}
	
	private IEnumerator S1035()
	{
		//Sakura and magic'agat
		PlayAudio("COMP092");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00484"));
		WriteText("lsa172x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00485"));
		WriteText("lsa172x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00486"));
		WriteText("lsa172x3");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP094");
		Show1Button("psa080", "S1036");
	}
	
	private IEnumerator S1036()
	{
		//Vibor
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa081", "S1037");
	}
	
	private IEnumerator S1037()
	{
		//Sakura kak budto
		PlayAudio("COMP093");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00487"));
		WriteText("lsa173");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP094");
		Show1Button("psa082", "S1038");
	}
	
	private IEnumerator S1038()
	{
		//Sakura u menya est ideya
		PlayAudio("COMP095");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00488"));
		WriteText("lsa174x1");

		
		yield return new WaitForSeconds(GetFloatFromFile("tms00489"));
		WriteText("lsa174x2");

		
		yield return new WaitForSeconds(GetFloatFromFile("tms00490"));
		WriteText("lsa174x3");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP094");
		Show1Button("psa083", "S1039");
	}
	
	private IEnumerator S1039()
	{
		//Sakura kak ya delau???
		PlayAudio("COMP096");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00491"));
		WriteText("lsa175");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP086B");
		Show1Button("psa084", "S1040");
	}
	
	private IEnumerator S1040()
	{
		//Sakura ystami
		PlayAudio("COMP097");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00492"));
		WriteText("lsa176");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP086B");
		Show1Button("psa085", "S1041");
	}
	
	private IEnumerator S1041()
	{
		//Sakura a ulybku
		PlayAudio("COMP098");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00493"));
		WriteText("lsa177");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP086B");
		Show1Button("psa086", "S1042");
	}
	
	private IEnumerator S1042()
	{
		//Sakura ysmilaisya
		PlayAudio("COMP099");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00494"));
		WriteText("lsa178");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00495"));
		WriteText("lsa179x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00496"));
		WriteText("lsa179x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00497"));
		WriteText("lsa180");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP083");
		// Returns to the S1032 hub with the hub's COMP083 loop, so the S1033 to S1042 chain can be
		// replayed.
		StartCoroutine("S1032");
	}
	
	/// <summary>
	/// Exit from the S1032 hub. Everything after this is a linear chain with no branch back.
	/// </summary>
	private IEnumerator S1043()
	{
		//Vibor
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa087", "S1044");
	}
	
	private IEnumerator S1044()
	{
		//Sakura a esli ona skajet ???
		PlayAudio("COMP101");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00498"));
		WriteText("lsa181");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00499"));
		WriteText("lsa182");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00500"));
		WriteText("lsa183x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00501"));
		WriteText("lsa183x2");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP086B");
		Show1Button("psa088", "S1045");
	}
	
	private IEnumerator S1045()
	{
		yield return new WaitForSeconds(1.5f);
		// Two choice-only steps in a row, S1045 and S1046, each adding a 1.5 s pause before its
		// button.
		Show1Button("psa088B", "S1046");
	}
	
	private IEnumerator S1046()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa088C", "S1047");
	}
	
	private IEnumerator S1047()
	{
		//Sakura a mogy prosto tak osta”t’sa
		PlayAudio("COMP102");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00502"));
		WriteText("lsa184");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		// COMP102B loops under the next few single-button steps and is restarted by S1049, S1050
		// and S1062.
		PlayLoopedAudio("COMP102B");
		Show1Button("psa089", "S1048");
	}
	
	private IEnumerator S1048()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa090", "S1049");
	}
	
	private IEnumerator S1049()
	{
		//Sakura a feei pridetsa uyti i bltssit klk straix
		PlayAudio("COMP103");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00503"));
		WriteText("lsa185");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP102B");
		Show1Button("psa091", "S1050");
	}
	
	private IEnumerator S1050()
	{
		//Sakura pust pokapetsa
		PlayAudio("COMP104");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00504"));
		WriteText("lsa186x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00505"));
		WriteText("lsa186x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00506"));
		WriteText("lsa186x3");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP102B");
		Show1Button("psa092", "S1051");
	}
	
	private IEnumerator S1051()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa093", "S1052");
	}
	
	private IEnumerator S1052()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa094", "S1053");
	}
	
	private IEnumerator S1053()
	{
		//Sakura togda ya idy
		PlayAudio("COMP105");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00507"));
		WriteText("lsa187");
		
		
		yield return new WaitUntil(() => isMainPlaying());
		
		// COMP106 loops through S1053 and S1054. The chain of choice-only steps that follows does
		// not change it.
		PlayLoopedAudio("COMP106");
		Show1Button("psa095", "S1054");
	}
	
	private IEnumerator S1054()
	{
		//Sakura hotia shmoglaby vzglyanyt na babushky
		PlayAudio("COMP107");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00508"));
		WriteText("lsa188x1");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00509"));
		WriteText("lsa188x2");
		
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00510"));
		WriteText("lsa188x3");
		
		
		yield return new WaitUntil(() => isMainPlaying());

		PlayLoopedAudio("COMP106");
		Show1Button("psa096", "S1055");
	}
	
	/// <summary>
	/// First of seven choice-only steps, S1055 to S1061. Each waits 1.5 s and offers one button, so
	/// reaching S1062 takes about 10.5 s of pauses plus seven presses.
	/// </summary>
	private IEnumerator S1055()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa097", "S1056");
	}
	
	private IEnumerator S1056()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa098", "S1057");
	}
	
	private IEnumerator S1057()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa099", "S1058");
	}
	
	private IEnumerator S1058()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa100", "S1059");
	}
	
	private IEnumerator S1059()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa100B", "S1060");
	}
	
	private IEnumerator S1060()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa100C", "S1061");
	}
	
	private IEnumerator S1061()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa101", "S1062");
	}
	
	/// <summary>
	/// Short spoken line between the button chains, restoring the COMP102B loop before the next
	/// button.
	/// </summary>
	private IEnumerator S1062()
	{		
		//Mary hitui 
		PlayAudio("COMP108");
		StartCoroutine("DelayedStopLoop");
		
		yield return new WaitForSeconds(GetFloatFromFile("tms00511"));
		WriteText("lsa189");
		
		yield return new WaitUntil(() => isMainPlaying());
		
		PlayLoopedAudio("COMP102B");
		Show1Button("psa102", "S1063");
	}
	
	private IEnumerator S1063()
	{
		yield return new WaitForSeconds(1.5f);
		// The button names S1064 as its target. This step does not itself start any audio.
		Show1Button("psa103", "S1064");
	}

#endregion
}
