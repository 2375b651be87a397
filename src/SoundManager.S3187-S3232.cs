/*
 * Runs one stretch of a scripted sequence as chained Unity coroutines on the partial SoundManager
 * class, with one method per step. A typical step plays a clip and starts DelayedStopLoop beside
 * it. It then reveals text keys one after another, with delays read through GetFloatFromFile, and
 * waits until isMainPlaying() returns true. Only then does it start a looped clip and offer one or
 * two buttons. Each button pairs a label key with the next step's method name as a string, so
 * control moves between methods only by name. Some steps start a shared successor directly with
 * StartCoroutine, and every fork here rejoins within a few steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public partial class SoundManager : MonoBehaviour
{
	/// <summary>
	/// Twelve text reveals run strictly in sequence, so each delay counts from the previous reveal,
	/// not from the moment COMP471 was started.
	/// </summary>
	IEnumerator 	S3187()
	{
		PlayAudio("COMP471");
	    // Started by name and not awaited, so DelayedStopLoop runs alongside this step. The string
	    // must match a coroutine method on this component, or Unity logs an error at run time
	    // instead of failing at compile time.
	    StartCoroutine("DelayedStopLoop");
	    // For example, if tms01597 gives 2 and tms01598 gives 3, lsa769x1 appears 2 seconds after
	    // the step starts and lsa769x2 at 5 seconds. WaitForSeconds uses scaled time, so
	    // Time.timeScale stretches or shrinks these gaps.
	    yield return new WaitForSeconds(GetFloatFromFile("tms01597"));
	    WriteText("lsa769x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01598"));
	    WriteText("lsa769x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01599"));
	    WriteText("lsa770x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01600"));
	    WriteText("lsa770x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01601"));
	    WriteText("lsa770x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01602"));
	    WriteText("lsa771x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01603"));
	    WriteText("lsa771x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01604"));
	    WriteText("lsa771x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01605"));
	    WriteText("lsa772x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01606"));
	    WriteText("lsa772x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01607"));
	    WriteText("lsa773x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01608"));
	    WriteText("lsa773x2");
	    // WaitUntil checks isMainPlaying() once per frame. Until it returns true, neither the
	    // looped clip nor the button appears, and if it never does, the step stays suspended here.
	    yield return new WaitUntil(() => isMainPlaying());
	    // The looped clip is started only after the wait and right before the button, so both
	    // happen in the same frame.
	    PlayLoopedAudio("COMP467");
	    // The second argument is the next step's method name as a plain string. Renaming S3188
	    // without updating this literal breaks the chain with no compile error.
	    Show1Button("psa351", "S3188");
	}

	/// <summary>
	/// Short step with one reveal, then the first fork: psa352A leads through S3189, S3190 and
	/// S3191, psa352B through S3192 and S3193, and both routes end at S3194.
	/// </summary>
	IEnumerator 	S3188()
	{
	    PlayAudio("COMP472");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01609"));
	    WriteText("lsa774");
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467");
	    Show2Buttons("psa352A", "S3189", "psa352B", "S3192");
	}

	/// <summary>
	/// Button-only step with no clip or text, just a fixed 1.5 second pause before the next label
	/// is offered.
	/// </summary>
	IEnumerator 	S3189()
	{
	    // The pause comes before the button, so the new label appears 1.5 seconds after this
	    // coroutine is started.
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa352AA", "S3190");
	}

	IEnumerator 	S3190()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa352AB", "S3191");
	}

	IEnumerator 	S3191()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa352AC", "S3194");
	}

	/// <summary>
	/// Start of the second fork route, one step shorter than the S3189 route before it rejoins at
	/// S3194.
	/// </summary>
	IEnumerator 	S3192()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa352BA", "S3193");
	}

	IEnumerator 	S3193()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa352BB", "S3194");
	}

	/// <summary>
	/// Join point of both fork routes. From here the chain is single again.
	/// </summary>
	IEnumerator 	S3194()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa356", "S3195");
	}

	IEnumerator 	S3195()
	{
		PlayAudio("COMP473");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01610"));
	    WriteText("lsa775x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01611"));
	    WriteText("lsa775x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01613"));
	    WriteText("lsa776");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01614"));
	    WriteText("lsa777x1");
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467");
	    // Both buttons name S3196, so within this file the choice does not change which step runs
	    // next.
	    Show2Buttons("psa357A", "S3196", "psa357B", "S3196");
	}

	/// <summary>
	/// First of four button-only steps, each a 1.5 second pause and a single label, before
	/// narration resumes in S3200.
	/// </summary>
	IEnumerator 	S3196()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa358", "S3197");
	}

	IEnumerator 	S3197()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa359", "S3198");
	}

	IEnumerator 	S3198()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa360", "S3199");
	}

	IEnumerator 	S3199()
	{
	    yield return new WaitForSeconds(1.5f);
	    Show1Button("psa361", "S3200");
	}

	IEnumerator 	S3200()
	{
		PlayAudio("COMP474");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01616"));
	    WriteText("lsa778x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01617"));
	    WriteText("lsa778x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01618"));
	    WriteText("lsa779x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01619"));
	    WriteText("lsa779x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01620"));
	    WriteText("lsa779x3");
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467");
	    // Second fork. S3201 and S3202 each play their own clip and text, then both start S3203
	    // directly instead of offering a button.
	    Show2Buttons("psa362A", "S3201", "psa362B", "S3202");

	}

	/// <summary>
	/// Starts no looped clip and shows no button itself. After the wait it hands straight to S3203,
	/// which does both.
	/// </summary>
	IEnumerator 	S3201()
	{
	    PlayAudio("COMP475");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01621"));
	    WriteText("lsa780A");
	    yield return new WaitUntil(() => isMainPlaying());
	    // S3203 runs as a separate coroutine. This one ends right after starting it, so nothing
	    // more here runs alongside it.
	    StartCoroutine("S3203");
	}

	/// <summary>
	/// Mirrors S3201 with a different clip and two reveals. Its last action also starts S3203, so
	/// both fork routes converge there.
	/// </summary>
	IEnumerator 	S3202()
	{
	    PlayAudio("COMP475B");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01622"));
	    WriteText("lsa780Bx1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01623"));
	    WriteText("lsa780Bx2");
	    yield return new WaitUntil(() => isMainPlaying());
	    StartCoroutine("S3203");
	}

	/// <summary>
	/// Shared landing step for S3201 and S3202. It plays COMP475C with no text, and the fixed 1
	/// second wait guarantees at least that long before isMainPlaying() is polled, even if the
	/// predicate is already true.
	/// </summary>
	IEnumerator	 	S3203()
	{
		PlayAudio("COMP475C");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(1f);
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467");
	    Show1Button("psa363", "S3204");
	}

	/// <summary>
	/// From here through S3208 the looped clip is COMP467B. Otherwise each step keeps the usual
	/// order of play, reveal, wait, loop and button.
	/// </summary>
	IEnumerator  	S3204()
	{
		PlayAudio("COMP476");
	    StartCoroutine("DelayedStopLoop");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01624"));
	    WriteText("lsa782");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01625"));
	    WriteText("lsa783x1");
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467B");
		Show1Button("psa364", "S3205");
	}

	/// <summary>
	/// Three reveals. S3205 through S3208 each name only the following step, so this part of the
	/// chain has no branches.
	/// </summary>
	IEnumerator  	S3205()
	{
		PlayAudio("COMP477");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01627"));
	    WriteText("lsa784");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01628"));
	    WriteText("lsa785x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01629"));
	    WriteText("lsa785x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467B");
		Show1Button("psa365", "S3206");
	}

	/// <summary>
	/// Eleven reveals, each timed from the one before. The total time before the wait is the sum of
	/// the eleven timing values read here.
	/// </summary>
	IEnumerator  	S3206()
	{
		PlayAudio("COMP478");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01630"));
	    WriteText("lsa786x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01631"));
	    WriteText("lsa786x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01632"));
	    WriteText("lsa786x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01634"));
	    WriteText("lsa787x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01635"));
	    WriteText("lsa787x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01636"));
	    WriteText("lsa788x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01637"));
	    WriteText("lsa788x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01638"));
	    WriteText("lsa788x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01639"));
	    WriteText("lsa789x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01640"));
	    WriteText("lsa789x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01641"));
	    WriteText("lsa789x3");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467B");
		Show1Button("psa366", "S3207");
	}

	IEnumerator  	S3207()
	{
		PlayAudio("COMP479");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01642"));
	    WriteText("lsa790x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01643"));
	    WriteText("lsa790x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01644"));
	    WriteText("lsa791x1");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467B");
		Show1Button("psa367", "S3208");
	}

	/// <summary>
	/// Last step before the save point, and its button names S3209.
	/// </summary>
	IEnumerator  	S3208()
	{
		PlayAudio("COMP481");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01646"));
	    WriteText("lsa792");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01647"));
	    WriteText("lsa793");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP467B");
		Show1Button("psa367B", "S3209");
	}

	/// <summary>
	/// Save point with no clip, text or button of its own. It starts DelayedStopLoop, passes S3210
	/// (the next step's name) to SaveGame, and calls DisconnectPush with 1440. Nothing inside this
	/// method starts S3210.
	/// </summary>
	IEnumerator  	S3209()
	{
		StartCoroutine("DelayedStopLoop");
		SaveGame("S3210");

		DisconnectPush(1440);
        // The single yield makes the method an iterator that can run as a coroutine. Yielding 0
        // only suspends it until the next frame, after which it ends.
        yield return 0;
	}

	/// <summary>
	/// The step named in the save call. It is the only step here that calls PlayBGAudio, and it
	/// does not start DelayedStopLoop.
	/// </summary>
	IEnumerator  	S3210()
	{
		PlayAudio("COMP482");
		PlayBGAudio("WINDLOOP02");

		yield return new WaitForSeconds(GetFloatFromFile("tms01648"));
	    WriteText("lsa794");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP483");
		Show1Button("psa368", "S3211");
	}

	/// <summary>
	/// S3211 through S3214 use COMP483 as their looped clip, switching to COMP483B at the end of
	/// S3214.
	/// </summary>
	IEnumerator	  	S3211()
	{
		PlayAudio("COMP484");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01649"));
	    WriteText("lsa795");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01650"));
	    WriteText("lsa796x1");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP483");
		Show1Button("psa369", "S3212");
	}

	IEnumerator	  	S3212()
	{
		PlayAudio("COMP485");
	    StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds(GetFloatFromFile("tms01652"));
	    WriteText("lsa797");
		yield return new WaitForSeconds(GetFloatFromFile("tms01653"));
	    WriteText("lsa798x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01654"));
	    WriteText("lsa798x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP483");
		Show1Button("psa370", "S3213");
	}

	/// <summary>
	/// Four reveals. With consecutive keys, lsa800 appears after the sum of the values from
	/// tms01655 through tms01658.
	/// </summary>
	IEnumerator  	S3213()
	{
		PlayAudio("COMP486");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01655"));
	    WriteText("lsa799x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01656"));
	    WriteText("lsa799x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01657"));
	    WriteText("lsa799x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01658"));
	    WriteText("lsa800");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP483");
		Show1Button("psa371", "S3214");
	}

	IEnumerator  	S3214()
	{
		PlayAudio("COMP487");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01659"));
	    WriteText("lsa801x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01661"));
	    WriteText("lsa802x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01662"));
	    WriteText("lsa802x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP483B");
		// Both buttons name S3215, so the choice does not change which step runs next.
		Show2Buttons("psa372A", "S3215", "psa372B", "S3215");
	}

	/// <summary>
	/// Ten reveals in a row. The looped clip changes here to COMP490 and stays until S3223 switches
	/// to COMP499.
	/// </summary>
	IEnumerator 	S3215()
	{
		PlayAudio("COMP488");
	    StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds(GetFloatFromFile("tms01664"));
	    WriteText("lsa803x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01665"));
	    WriteText("lsa803x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01666"));
	    WriteText("lsa804x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01667"));
	    WriteText("lsa804x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01668"));
	    WriteText("lsa804x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms01669"));
	    WriteText("lsa805x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01670"));
	    WriteText("lsa805x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01671"));
	    WriteText("lsa805x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms01672"));
	    WriteText("lsa805x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms01673"));
	    WriteText("lsa806");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		Show1Button("psa374", "S3216");
}

	IEnumerator  	S3216()
	{
		PlayAudio("COMP491");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01674"));
	    WriteText("lsa807");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01675"));
	    WriteText("lsa808x1");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01677"));
	    WriteText("lsa809");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		Show1Button("psa375", "S3217");
	}

	/// <summary>
	/// Seven reveals, each delayed from the previous one, before the usual wait, loop and button.
	/// </summary>
	IEnumerator  	S3217()
	{
		PlayAudio("COMP492");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01678"));
	    WriteText("lsa810x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01679"));
	    WriteText("lsa810x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01680"));
	    WriteText("lsa811");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01681"));
	    WriteText("lsa812");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01682"));
	    WriteText("lsa813x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01683"));
	    WriteText("lsa813x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01684"));
	    WriteText("lsa813x3");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		Show1Button("psa376", "S3218");
	}

	IEnumerator  	S3218()
	{
		PlayAudio("COMP493");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01685"));
	    WriteText("lsa814x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01686"));
	    WriteText("lsa814x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		// Fork whose routes differ in one stored effect: only the psa377A route, through S3219,
		// writes a PlayerPrefs value. Both routes then start S3221.
		Show2Buttons("psa377A", "S3219", "psa377B", "S3220");
	}

	IEnumerator 	S3219()
	{
		PlayAudio("COMP494");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01687"));
	    WriteText("lsa815");
	    yield return new WaitUntil(() => isMainPlaying());
        // Written only after the wait, so the flag is not set if the step never gets past
        // WaitUntil. PlayerPrefs keeps it between sessions, and the value is the string "true",
        // not a bool, so code reading it must compare strings.
        PlayerPrefs.SetString("CLOTHESCOVER", "true");
	    StartCoroutine("S3221");
	}

	/// <summary>
	/// The other fork route, with the same shape as S3219 but no PlayerPrefs write.
	/// </summary>
	IEnumerator 	S3220()
	{
		PlayAudio("COMP495");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01688"));
	    WriteText("lsa816");
	    yield return new WaitUntil(() => isMainPlaying());
	    StartCoroutine("S3221");
	}

	/// <summary>
	/// Join step for S3219 and S3220. It starts no DelayedStopLoop of its own, because each route
	/// into it started one just before.
	/// </summary>
	IEnumerator  	S3221()
	{
		PlayAudio("COMP496");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01689"));
	    WriteText("lsa817x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01690"));
	    WriteText("lsa817x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		Show1Button("psa378", "S3222");
	}

	IEnumerator  	S3222()
	{
		PlayAudio("COMP497");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01691"));
	    WriteText("lsa818x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01692"));
	    WriteText("lsa818x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01693"));
	    WriteText("lsa818x3");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		Show1Button("psa379", "S3223");
	}

	IEnumerator  	S3223()
	{
		PlayAudio("COMP498");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01694"));
	    WriteText("lsa819x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01696"));
	    WriteText("lsa820");

	    yield return new WaitUntil(() => isMainPlaying());
	    // The looped clip changes here to COMP499 and is kept through S3224.
	    PlayLoopedAudio("COMP499");
		Show1Button("psa380", "S3224");
	}

	/// <summary>
	/// Fourteen reveals, then a fork: S3225 and S3226 each play their own clip, and both then start
	/// S3227 directly.
	/// </summary>
	IEnumerator  	S3224()
	{
		PlayAudio("COMP500");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01697"));
	    WriteText("lsa821");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01698"));
	    WriteText("lsa822x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01699"));
	    WriteText("lsa822x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01701"));
	    WriteText("lsa822x4");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01702"));
	    WriteText("lsa822x5");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01703"));
	    WriteText("lsa822x6");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01704"));
	    WriteText("lsa822x7");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01705"));
	    WriteText("lsa823x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01706"));
	    WriteText("lsa823x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01707"));
	    WriteText("lsa823x3");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01708"));
	    WriteText("lsa824x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01709"));
	    WriteText("lsa824x2");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01710"));
	    WriteText("lsa825x1");
	    yield return new WaitForSeconds(GetFloatFromFile("tms01711"));
	    WriteText("lsa825x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP499");
		Show2Buttons("psa381A", "S3225", "psa381B", "S3226");
	}

	/// <summary>
	/// No text. The fixed 1 second wait gives COMP502 at least that long before isMainPlaying() is
	/// polled.
	/// </summary>
	IEnumerator  	S3225()
	{
		PlayAudio("COMP502");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(1f);
	    yield return new WaitUntil(() => isMainPlaying());
	    StartCoroutine("S3227");
	}

	IEnumerator  	S3226()
	{
		PlayAudio("COMP503");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01712"));
	    WriteText("lsa828");
	    yield return new WaitUntil(() => isMainPlaying());
	    StartCoroutine("S3227");
	}

	/// <summary>
	/// Join step for S3225 and S3226. Like S3221, it starts no DelayedStopLoop of its own. It shows
	/// no text, only a 1 second wait before polling isMainPlaying().
	/// </summary>
	IEnumerator   	S3227()
	{
		PlayAudio("COMP504");

		yield return new WaitForSeconds(1f);
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP505");
		Show1Button("psa382", "S3228");
	}

	/// <summary>
	/// Single reveal, keeping COMP505 from S3227 as the looped clip.
	/// </summary>
	IEnumerator   	S3228()
	{
		PlayAudio("COMP506");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01713"));
	    WriteText("lsa830");
	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP505");
		Show1Button("psa383", "S3229");
	}

	IEnumerator  	S3229()
	{
		PlayAudio("COMP508");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01714"));
	    WriteText("lsa831x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01715"));
	    WriteText("lsa831x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01716"));
	    WriteText("lsa832x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01717"));
	    WriteText("lsa832x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP490");
		// Both buttons name S3230, so the choice does not change which step runs next. The looped
		// clip returns to COMP490.
		Show2Buttons("psa384A", "S3230", "psa384B", "S3230");
	}

	/// <summary>
	/// Longest step in this file, with twenty-two reveals in one chain. Its time before the wait is
	/// the sum of twenty-two values from GetFloatFromFile, and a larger value for any key pushes
	/// back every later line.
	/// </summary>
	IEnumerator  	S3230()
	{
	    PlayAudio("COMP509");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01718"));
	    WriteText("lsa833x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01719"));
	    WriteText("lsa833x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01720"));
	    WriteText("lsa833x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms01721"));
	    WriteText("lsa833x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms01722"));
	    WriteText("lsa834");
		yield return new WaitForSeconds(GetFloatFromFile("tms01723"));
	    WriteText("lsa835x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01725"));
	    WriteText("lsa836x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01726"));
	    WriteText("lsa836x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01727"));
	    WriteText("lsa837x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01728"));
	    WriteText("lsa837x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01729"));
	    WriteText("lsa838x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01730"));
	    WriteText("lsa838x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01731"));
	    WriteText("lsa839x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01732"));
	    WriteText("lsa839x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01733"));
	    WriteText("lsa840");
		yield return new WaitForSeconds(GetFloatFromFile("tms01734"));
	    WriteText("lsa841x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01735"));
	    WriteText("lsa841x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms01736"));
	    WriteText("lsa841x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms01737"));
	    WriteText("lsa841x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms01738"));
	    WriteText("lsa842");
		yield return new WaitForSeconds(GetFloatFromFile("tms01739"));
	    WriteText("lsa843");
		yield return new WaitForSeconds(GetFloatFromFile("tms01740"));
	    WriteText("lsa844");

	    yield return new WaitUntil(() => isMainPlaying());
	    // The looped clip becomes COMP515 for this step and S3231.
	    PlayLoopedAudio("COMP515");
		Show1Button("psa386", "S3231");
	}

	IEnumerator   	S3231()
	{
		PlayAudio("COMP516");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01741"));
	    WriteText("lsa845x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01742"));
	    WriteText("lsa845x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP515");
		Show1Button("psa387", "S3232");
	}

	IEnumerator   	S3232()
	{
		PlayAudio("COMP517");
	    StartCoroutine("DelayedStopLoop");

	    yield return new WaitForSeconds(GetFloatFromFile("tms01743"));
	    WriteText("lsa846x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms01744"));
	    WriteText("lsa846x2");

	    yield return new WaitUntil(() => isMainPlaying());
	    PlayLoopedAudio("COMP518");
		// Hands on to S3233 by name, with COMP518 as the looped clip for this final step.
		Show1Button("psa388", "S3233");
	}
}
