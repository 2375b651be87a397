/*
 * Runs one stretch of an audio-led story as a chain of coroutines on this MonoBehaviour, each a
 * segment started by its string name. A typical segment waits for the Idle source to stop, stops
 * the previous looping segment by name, plays a clip key, and writes subtitle keys at delays read
 * through GetFloatFromFile. It then waits until isMainPlaying() returns true, sets a looped clip,
 * and either starts the next segment or shows buttons that carry the names of the next segments.
 * Progress is shared through PlayerPrefs string flags compared with "true", and S2046 is a hub
 * that offers task options according to those flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;

public partial class SoundManager : MonoBehaviour
{
	//Dialogue

//S2038: 
	IEnumerator S2038()
	{
		// Waiting for Idle to finish first means a running idle line is never cut off. Only then
		// is S2036 stopped: in Unity, StopCoroutine with a string stops every coroutine on this
		// behaviour that was started with that same string.
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		StopCoroutine("S2036");
		PlayAudio("COMP203");
		StartCoroutine("DelayedStopLoop");
		// Each delay is read on its own, so each subtitle appears after the sum of the delays
		// before it. For example, delays of 2 and 3 show lsa328 at 2 s and lsa328B1 at 5 s after
		// the clip starts.
		yield return new WaitForSeconds(GetFloatFromFile("tms00769"));
		WriteText("lsa328");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B1"));
		WriteText("lsa328B1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B2"));
		WriteText("lsa328B2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B3"));
		WriteText("lsa328B3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B4"));
		WriteText("lsa328B4");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B5"));
		WriteText("lsa328B5");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B6"));
		WriteText("lsa328B6");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B7"));
		WriteText("lsa328B7");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B8"));
		WriteText("lsa328B8");
		// TEAPOTTAKEN is written after the ninth subtitle and before lsa328B9. In this file only
		// S2038 writes it; S2039 leaves it untouched.
		PlayerPrefs.SetString("TEAPOTTAKEN", "false");

		yield return new WaitForSeconds(GetFloatFromFile("tms00769B9"));
		WriteText("lsa328B9");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769B10"));
		WriteText("lsa328B10");

		// A coroutine started by name runs synchronously up to its first yield. S2040 has
		// therefore already called PlayAudio by the time this line returns.
		yield return new WaitUntil(() => isMainPlaying() == true);
		StartCoroutine("S2040");
	}

	/// <summary>
	/// A shorter variant of S2038. It has the same idle wait and stop of S2036, a different clip,
	/// only the first subtitle (same key and delay), no flag write, and the same handoff to S2040.
	/// </summary>
	IEnumerator S2039()
	{
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		StopCoroutine("S2036");
		PlayAudio("COMP204");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00769"));
		WriteText("lsa328");

		yield return new WaitUntil(() => isMainPlaying() == true);
		StartCoroutine("S2040");
	}

//S2040: 
	IEnumerator S2040()
	{
		PlayAudio("COMP205");
		yield return new WaitForSeconds(GetFloatFromFile("tms00770"));
		WriteText("lsa329x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00771"));
		WriteText("lsa329x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00772"));
		WriteText("lsa330x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00773"));
		WriteText("lsa330x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00774"));
		WriteText("lsa331");
		yield return new WaitForSeconds(GetFloatFromFile("tms00775"));
		WriteText("lsa332");
		yield return new WaitForSeconds(GetFloatFromFile("tms00776"));
		WriteText("lsa333x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00777"));
		WriteText("lsa333x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00778"));
		WriteText("lsa334");
		// CREEKDONE is stored only once the looped clip is set, and then S2003 starts. S2042 and
		// S2044 stop S2003 by that exact string, so the name must stay in step with them.
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP164");
		PlayerPrefs.SetString("CREEKDONE", "true");
		StartCoroutine("S2003");
	}

	/// <summary>
	/// Passes a text key and the name of a coroutine in this file. `yield return 0` only makes this
	/// method an iterator, so the coroutine ends one frame after the button call.
	/// </summary>
	IEnumerator S2041()
	{
		Show1Button("psa156D", "S2042");
		yield return 0;
	}

//S2042: 
	IEnumerator S2042()
	{
		// The task list is cleared before the idle wait, so hub options disappear at once even
		// while an idle clip is still playing.
		ClearTaskList();
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		StopCoroutine("S2003");
		PlayAudio("COMP174B");
		StartCoroutine("DelayedStopLoop");
		// A fixed 1-second pause stands in for a file-read delay here, and no subtitle follows it.
		yield return new WaitForSeconds(1f);
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP184");
		Show2Buttons("psa159A", "S2020", "psa159B", "S2022");
		// The field is given this segment's own name just before the idle loop starts.
		idleSegment = "S2042";
		// This endless loop stops only when something stops "S2042" by name or this behaviour's
		// coroutines end. One full cycle lasts 20 + tmsidl041 + 20 + tmsidl036 seconds; with those
		// delays at 2 and 3, that is 45 s.
		while(true)
		{
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-S07-woods1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
			WriteText("ids-S07");
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-S03-woods1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
			WriteText("ids-S03");
		}
	}

	IEnumerator S2043()
	{
		Show1Button("psa165C", "S2028");
		yield return 0;
	}

//S2044: 
	IEnumerator S2044()
	{
		// Uses the same entry order as S2042: clear tasks, wait for Idle, then stop the S2003 loop
		// before the new clip starts.
		ClearTaskList();
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		StopCoroutine("S2003");
		PlayAudio("COMP205B");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00779"));
		WriteText("lsa335x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00780"));
		WriteText("lsa335x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00781"));
		WriteText("lsa336x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00782"));
		WriteText("lsa336x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00783"));
		WriteText("lsa337x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00784"));
		WriteText("lsa337x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00785"));
		WriteText("lsa337x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00786"));
		WriteText("lsa337x4");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		// Both buttons name S2045, so either choice leads to the same segment. Only the text key
		// differs.
		Show2Buttons("psa173", "S2045", "psa173C", "S2045");
	}

//S2045: 
	IEnumerator S2045()
	{
		PlayAudio("COMP208");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00787"));
		WriteText("lsa338x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00788"));
		WriteText("lsa338x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00789"));
		WriteText("lsa339x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00790"));
		WriteText("lsa339x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00791"));
		WriteText("lsa340x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00792"));
		WriteText("lsa340x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00793"));
		WriteText("lsa340x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00794"));
		WriteText("lsa341");		
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		// The looped clip is set before S2046 starts, because S2046 itself plays nothing until its
		// first idle clip 20 s later.
		StartCoroutine("S2046");
	}
	
//S2046: 
	IEnumerator S2046()
	{
		// When both flags are "true", the hub exits to S2116 instead of offering tasks. S2116 runs
		// up to its first yield before ClearTaskList is called, because StartCoroutine runs
		// synchronously until that point.
		if(PlayerPrefs.GetString("FIRE_DONE") == "true" && PlayerPrefs.GetString("BEANS_READY") == "true")
		{
			StartCoroutine("S2116");
			ClearTaskList();
			yield break;
		}

		// PlayerPrefs.GetString returns "" for a key never written, so a missing flag counts as
		// not done and its option is shown. For example, with SLEEP_TRIED "true", BEANS_READY
		// unset and FIRE_DONE "true", only EAT is listed.
		if(PlayerPrefs.GetString("SLEEP_TRIED") != "true")
		{
			TaskListOption("SLEEP", "S2047");
		}
		if(PlayerPrefs.GetString("BEANS_READY") != "true")
		{
			TaskListOption("EAT", "S2050");
		}
		if(PlayerPrefs.GetString("FIRE_DONE") != "true")
		{
			TaskListOption("MAKE FIRE", "S2062");
		}
		// The four idle clips repeat every 80 s plus their subtitle delays. S2048, S2051 and S2063
		// end this loop by stopping "S2046", and S2049 and S2061 restart a fresh copy that
		// re-checks the flags.
		while(true)
		{
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-S03-cabin1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
			WriteText("ids-S03");
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-H06-cabin1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl021"));
			WriteText("ids-H06x1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl022"));
			WriteText("ids-H06x2");
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-H07-cabin1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl023"));
			WriteText("ids-H07");
			yield return new WaitForSeconds(20);
			PlayIdleAudio("IDS-U02-cabin1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl045"));
			WriteText("ids-U02x1");
			yield return new WaitForSeconds(GetFloatFromFile("tmsidl046"));
			WriteText("ids-U02x2");
		}
	}

	IEnumerator S2047()
	{
		// Text key psa173B leads to S2048; the coroutine itself ends one frame later.
		Show1Button("psa173B", "S2048");
		yield return 0;
	}

//S2048: 
	IEnumerator S2048()
	{
		ClearTaskList();
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		// The hub is stopped only after any idle clip ends. Its task list was already cleared
		// above, so no option can be picked in between.
		StopCoroutine("S2046");
		PlayAudio("COMP209");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00795"));
		WriteText("lsa342");
		yield return new WaitForSeconds(GetFloatFromFile("tms00796"));
		WriteText("lsa343x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00797"));
		WriteText("lsa343x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		Show1Button("psa174", "S2049");
	}

//S2049: 
	IEnumerator S2049()
	{
		PlayAudio("COMP210");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00798"));
		WriteText("lsa344x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00800"));
		WriteText("lsa345");
		yield return new WaitForSeconds(GetFloatFromFile("tms00801"));
		WriteText("lsa346x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00802"));
		WriteText("lsa346x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		// SLEEP_TRIED is set only after the full response plays, so if this coroutine is stopped
		// earlier, SLEEP is still offered on the next hub pass.
		PlayerPrefs.SetString("SLEEP_TRIED", "true");
		StartCoroutine("S2046");
	}

	IEnumerator S2050()
	{
		// Text key psa175 leads to S2051, the EAT branch of the hub.
		Show1Button("psa175", "S2051");
		yield return 0;
	}

//S2051: 
	IEnumerator S2051()
	{
		ClearTaskList();
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		StopCoroutine("S2046");
		PlayAudio("COMP211");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00803"));
		WriteText("lsa347");
		yield return new WaitForSeconds(GetFloatFromFile("tms00804"));
		WriteText("lsa348x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00805"));
		WriteText("lsa348x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00806"));
		WriteText("lsa349x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00807"));
		WriteText("lsa349x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00808"));
		WriteText("lsa349x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00809"));
		WriteText("lsa349x4");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		// Hands off to the S2052/S2053 choice loop instead of returning to the hub.
		StartCoroutine("S2052");
	}

//S2052: 
	IEnumerator S2052()
	{
		// psa176A plays S2053 and comes back here, so this choice repeats until psa176B leads on
		// to S2054.
		Show2Buttons("psa176A", "S2053", "psa176B", "S2054");
		yield return 0;
	}

//S2053: 
	IEnumerator S2053()
	{
		PlayAudio("COMP212");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00810"));
		WriteText("lsa350x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00811"));
		WriteText("lsa350x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		StartCoroutine("S2052");
	}

//S2054: 
	IEnumerator S2054()
	{
		// A fixed 1.5 s pause comes before the button appears; S2056, S2072 and S2074 use the same
		// pattern.
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa178", "S2055");
	}

//S2055: 
	IEnumerator S2055()
	{
		PlayAudio("COMP213");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00812"));
		WriteText("lsa351x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00813"));
		WriteText("lsa351x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00814"));
		WriteText("lsa352");
		yield return new WaitForSeconds(GetFloatFromFile("tms00815"));
		WriteText("lsa353x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00816"));
		WriteText("lsa353x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		Show1Button("psa179", "S2056");
	}

	IEnumerator S2056()
	{
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa180", "S2057");
	}

//S2057: 
	IEnumerator S2057()
	{
		// FIRE_DONE picks between two versions of the same scene. Both use identical subtitle keys
		// and delays, and both continue to S2060.
		if(PlayerPrefs.GetString("FIRE_DONE") == "true")
		{
			StartCoroutine("S2058");
		}
		else
		{
			StartCoroutine("S2059");
		}
		yield return 0;
	}

	//S2058
	IEnumerator S2058()
	{
		// Saves under this coroutine's own name. Unlike S2059, it uses clip COMP214F, starts
		// DelayedStopBG, and calls PlayBGAudio("COMP283F") after the subtitles.
		SaveGame("S2058");
		PlayAudio("COMP214F");
		StartCoroutine("DelayedStopLoop");
		StartCoroutine("DelayedStopBG");
		yield return new WaitForSeconds(GetFloatFromFile("tms00817"));
		WriteText("lsa354x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00818"));
		WriteText("lsa354x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00819"));
		WriteText("lsa355x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00820"));
		WriteText("lsa355x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00821"));
		WriteText("lsa356");
		yield return new WaitForSeconds(GetFloatFromFile("tms00822"));
		WriteText("lsa357");
		yield return new WaitForSeconds(GetFloatFromFile("tms00823"));
		WriteText("lsa358");
		yield return new WaitForSeconds(GetFloatFromFile("tms00824"));
		WriteText("lsa359");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayBGAudio("COMP283F");
		PlayLoopedAudio("COMP207");
		StartCoroutine("S2060");
	}

//S2059: 
	IEnumerator S2059()
	{
		// Matches S2058 step for step but does no background handling, and saves under its own
		// name.
		SaveGame("S2059");
		PlayAudio("COMP214");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00817"));
		WriteText("lsa354x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00818"));
		WriteText("lsa354x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00819"));
		WriteText("lsa355x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00820"));
		WriteText("lsa355x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00821"));
		WriteText("lsa356");
		yield return new WaitForSeconds(GetFloatFromFile("tms00822"));
		WriteText("lsa357");
		yield return new WaitForSeconds(GetFloatFromFile("tms00823"));
		WriteText("lsa358");
		yield return new WaitForSeconds(GetFloatFromFile("tms00824"));
		WriteText("lsa359");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP207");
		StartCoroutine("S2060");
	}

//S2060: 
	IEnumerator S2060()
	{
		// PuzzleToSkip holds "OpenBeans" from just before the panel opens until S2061 clears it,
		// which covers the whole puzzle.
		PuzzleToSkip = "OpenBeans";
		ShowOpenBeansPanel();
		// The predicate calls GetComponent every frame. The panel must carry an OpenBeansManager,
		// otherwise GetComponent returns null and the predicate throws.
		yield return new WaitUntil(() => OpenBeansPanel.GetComponent<OpenBeansManager>().CheckWin() == true);
		// On this path the event always reports hasSkipped as false, and it is sent only after
		// CheckWin has returned true.
		Analytics.CustomEvent("OpenBeansSkipped", new Dictionary<string, object>()
		{
			{ "hasSkipped", false}
		});
		StartCoroutine("S2061");
	}

	IEnumerator S2061()
	{
		PuzzleToSkip = "";
		// Restores the COMP283F background that S2058 started when the fire is done.
		if(PlayerPrefs.GetString("FIRE_DONE") == "true")
		{
			PlayBGAudio("COMP283F");
		}
		yield return new WaitForSeconds(0.5f);
		SaveGame("S2061");
		CloseTOTL();
		isPlayingOpenBeans = false;
		// Destroys the GameObject of the first active ScrollRect found on or under the panel.
		// Unity carries out Destroy at the end of the current frame.
		Destroy(OpenBeansPanel.GetComponentInChildren<ScrollRect>().gameObject);
		PlayAudio("COMP217");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00828"));
		WriteText("lsa362");
		yield return new WaitForSeconds(GetFloatFromFile("tms00829"));
		WriteText("lsa363x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00830"));
		WriteText("lsa363x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00832"));
		WriteText("lsa365");		

		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP218");
		// BEANS_READY is set just before returning to the hub. From then on the hub drops EAT, and
		// if FIRE_DONE is also "true", it goes straight to S2116.
		PlayerPrefs.SetString("BEANS_READY", "true");
		StartCoroutine("S2046");
	}

	IEnumerator S2062()
	{
		// Text key psa180B leads to S2063, the MAKE FIRE branch of the hub.
		Show1Button("psa180B", "S2063");
		yield return 0;
	}


//S2063: 
	IEnumerator S2063()
	{
		ClearTaskList();
		yield return new WaitWhile(()  => Idle.isPlaying == true);
		// The hub loop is stopped only after the idle wait, the same order used in S2048 and
		// S2051.
		StopCoroutine("S2046");
		PlayAudio("COMP219");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00833"));
		WriteText("lsa366");
		yield return new WaitForSeconds(GetFloatFromFile("tms00834"));
		WriteText("lsa367");
		yield return new WaitForSeconds(GetFloatFromFile("tms00835"));
		WriteText("lsa368");
		yield return new WaitForSeconds(GetFloatFromFile("tms00836"));
		WriteText("lsa369x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00837"));
		WriteText("lsa369x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00839"));
		WriteText("lsa370x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00840"));
		WriteText("lsa370x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP221");
		Show1Button("psa181", "S2064");
	}

//S2064: 
	IEnumerator S2064()
	{
		PlayAudio("COMP222");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00841"));
		WriteText("lsa371x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00842"));
		WriteText("lsa371x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00843"));
		WriteText("lsa372x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00845"));
		WriteText("lsa373x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00846"));
		WriteText("lsa373x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00847"));
		WriteText("lsa374");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP224");
		StartCoroutine("S2065");
	}

//S2065: 
	IEnumerator S2065()
	{
		// The first option is shown only while CABINDISMANTELED is not "true". Once S2066 sets it,
		// the same S2065 shows the other three options with unchanged targets.
		if(PlayerPrefs.GetString("CABINDISMANTELED") != "true")
		{
			Show4Buttons("psa182A","S2066","psa182B","S2067","psa182C","S2068","psa182D","S2069");
		}
		else
		{
			Show3Buttons("psa182B","S2067","psa182C","S2068","psa182D","S2069");
		}
		yield return 0;
	}

//S2066: 
	IEnumerator S2066()
	{
		PlayAudio("COMP225");
		// The flag is written right after the clip starts and before any subtitle, so the option
		// is gone even if this coroutine is stopped partway through.
		PlayerPrefs.SetString("CABINDISMANTELED", "true");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00848"));
		WriteText("lsa375x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00849"));
		WriteText("lsa375x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00850"));
		WriteText("lsa376x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00852"));
		WriteText("lsa376x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00853"));
		WriteText("lsa376x4");
		yield return new WaitForSeconds(GetFloatFromFile("tms00854"));
		WriteText("lsa377");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP224");
		// S2066, S2067 and S2068 all loop back to S2065; only S2069 leads on.
		StartCoroutine("S2065");
	}

//S2067: 
	IEnumerator S2067()
	{
		PlayAudio("COMP226");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00855"));
		WriteText("lsa378x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00857"));
		WriteText("lsa379x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00858"));
		WriteText("lsa379x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00859"));
		WriteText("lsa379x3");
		yield return new WaitForSeconds(GetFloatFromFile("tms00860"));
		WriteText("lsa379x4");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP224");
		StartCoroutine("S2065");
	}

//S2068: 
	IEnumerator S2068()
	{
		PlayAudio("COMP227");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00861"));
		WriteText("lsa380x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00862"));
		WriteText("lsa380x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00863"));
		WriteText("lsa381x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00864"));
		WriteText("lsa381x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP224");
		StartCoroutine("S2065");
	}

//S2069: 
	IEnumerator S2069()
	{
		PlayAudio("COMP229");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00865"));
		WriteText("lsa382x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00866"));
		WriteText("lsa382x2");
		yield return new WaitForSeconds(GetFloatFromFile("tms00867"));
		WriteText("lsa383x1");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP224");
		Show1Button("psa186", "S2070");
	}

	//S2070: 
	IEnumerator S2070()
	{
		PlayAudio("COMP230");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00869"));
		WriteText("lsa384x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00870"));
		WriteText("lsa384x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		// Switches the background to WINDLOOP01 and the loop to COMP231, which every later segment
		// in this file keeps.
		PlayBGAudio("WINDLOOP01");
		PlayLoopedAudio("COMP231");
		Show1Button("psa187", "S2071");
	}

	IEnumerator S2071()
	{
		PlayAudio("COMP232");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00871"));
		WriteText("lsa385x1");
		yield return new WaitForSeconds(GetFloatFromFile("tms00872"));
		WriteText("lsa385x2");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP231");
		Show1Button("psa188", "S2072");
	}

//S2072: 
	IEnumerator S2072()
	{
		// Waits 1.5 s, then shows psa189 leading to S2073.
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa189", "S2073");
	}

//S2073: 
	IEnumerator S2073()
	{
		PlayAudio("COMP233");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00873"));
		WriteText("lsa386");
		yield return new WaitForSeconds(GetFloatFromFile("tms00874"));
		WriteText("lsa387");
		yield return new WaitForSeconds(GetFloatFromFile("tms00875"));
		WriteText("lsa388");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP231");
		Show1Button("psa190", "S2074");
	}

//S2074: 
	IEnumerator S2074()
	{
		// Waits 1.5 s, then shows psa191 leading to S2075.
		yield return new WaitForSeconds(1.5f);
		Show1Button("psa191", "S2075");
	}

//S2075: 
	IEnumerator S2075()
	{
		PlayAudio("COMP234");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00876"));
		WriteText("lsa389");
		yield return new WaitForSeconds(GetFloatFromFile("tms00877"));
		WriteText("lsa390");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP231");
		StartCoroutine("S2076");
	}

//S2076: 
	IEnumerator S2076()
	{
		// psa182DA goes through S2077 and S2078 and then back here, so this pair repeats until
		// psa182DB starts S2079.
		Show2Buttons("psa182DA", "S2077", "psa182DB", "S2079");
		yield return 0;
	}

//S2077: 
	IEnumerator S2077()
	{
		PlayAudio("COMP235");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00878"));
		WriteText("lsa391");
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP231");
		Show1Button("psa193", "S2078");
	}

//S2078: 
	IEnumerator S2078()
	{
		PlayAudio("COMP236");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds(GetFloatFromFile("tms00879"));
		WriteText("lsa392");	
		yield return new WaitUntil(() => isMainPlaying() == true);
		PlayLoopedAudio("COMP231");
		// Closes the S2076 loop by restarting it by name after the looped clip is set.
		StartCoroutine("S2076");
	}
}
