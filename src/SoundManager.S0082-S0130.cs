/*
 * Runs one stretch of a branching audio story as a chain of Unity coroutines on SoundManager, one
 * coroutine per step. A typical step plays a clip, starts DelayedStopLoop by name, writes caption
 * keys after delays read through GetFloatFromFile, waits for isMainPlaying() to return true, then
 * starts a looped clip and shows buttons that are each given the name of the next step. Player
 * progress is kept as PlayerPrefs string flags set to "true", and later steps read those flags to
 * choose which step name to pass on. Some steps instead end by calling SaveGame with a step name
 * and then DisconnectPush, and a few start the next step directly with no button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{
	//Controlled Side
	//▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄▀▄

	IEnumerator S0082() {
		// Caption delays add up because each WaitForSeconds starts only when the one before it
		// ends. For example, if tms00599 read as 2 and tms00600 as 3, lsa247x1 would appear 2
		// seconds after the clip starts and lsa247x2 would appear at 5 seconds.
		PlayAudio("COMP140");
		// Started by its string name, so it runs alongside this step instead of blocking it, and
		// the string form of StopCoroutine can reach it.
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00599" ) );
		WriteText("lsa247x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00600" ) );
		WriteText("lsa247x2");

		// WaitUntil re-tests isMainPlaying() once per frame, so the loop and the button below wait
		// for as long as that takes, not for a fixed time.
		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		// The second argument is a step name, S0083 here, which matches a coroutine in this class.
		Show1Button( "psa136", "S0083");
	}
		

	IEnumerator S0083() {
		yield return new WaitForSeconds ( 1.5f );
		// Both choices pass S0084, so the two paths rejoin at once and only the label keys differ.
		Show2Buttons ( "psa137A", "S0084", "psa137B", "S0084" );
	}

	IEnumerator S0084() {
		PlayAudio("COMP141");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00602" ) );
		WriteText("lsa248");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		Show1Button ( "psa138", "S0085" );
	}

	IEnumerator S0085() {
		PlayAudio("COMP142");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00603" ) );
		WriteText("lsa249x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00604" ) );
		WriteText("lsa249x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		Show1Button ( "psa139", "S0086" );
	}

	IEnumerator S0086() {
		// A pause-only step that plays nothing and writes no caption, and nothing here stops the
		// loop that S0085 started.
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa140", "S0087" );
	}

	IEnumerator S0087() {
		PlayAudio("COMP143");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00606" ) );
		WriteText("lsa250x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00607" ) );
		WriteText("lsa250x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		Show1Button ( "psa141", "S0088" );
	}

	IEnumerator S0088() {
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa142", "S0089" );
	}

	IEnumerator S0089() {
		PlayAudio("COMP144");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00608" ) );
		WriteText("lsa251");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00609" ) );
		WriteText("lsa252");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00610" ) );
		WriteText("lsa253");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		// S0090 passes the same next step, S0091, but sets no GUNTAKEN flag, so of these two
		// routes only this one records it.
		Show1Button ( "psa143", "S0091" );
		PlayerPrefs.SetString ( "GUNTAKEN", "true" );
	}

	IEnumerator S0090() {
		PlayAudio("COMP145");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00611" ) );
		WriteText("lsa254");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP133");
		Show1Button ( "psa143", "S0091" );
	}

	IEnumerator S0091() {
		PlayAudio("COMP146");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00612" ) );
		WriteText("lsa255x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00613" ) );
		WriteText("lsa255x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00614" ) );
		WriteText("lsa256");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00615" ) );
		WriteText("lsa257");

		yield return new WaitUntil (() => isMainPlaying ());

		// From here on, the background is WINDLOOP01 and the loop is COMP147, and S0092 to S0096
		// keep using that loop.
		PlayBGAudio("WINDLOOP01");

		PlayLoopedAudio("COMP147");
		Show1Button ( "psa144", "S0092" );
	}

	IEnumerator S0092() {
		PlayAudio("COMP148");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00616" ) );
		WriteText("lsa258");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00617" ) );
		WriteText("lsa259");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP147");
		Show1Button ( "psa145", "S0093" );
	}

	IEnumerator S0093() {
		PlayAudio("COMP149");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00618" ) );
		WriteText("lsa260");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP147");
		Show1Button ( "psa146", "S0094" );
	}

	IEnumerator S0094() {
		PlayAudio("COMP150");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00619" ) );
		WriteText("lsa261");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP147");
		// Unlike the converging choices elsewhere, these two buttons lead to different steps,
		// S0095 and S0096.
		Show2Buttons ( "psa147A", "S0095", "psa147B", "S0096" );
	}

	IEnumerator S0095() {
		PlayAudio("COMP151");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds ( 1f );
		yield return new WaitUntil (() => isMainPlaying ());
		// S0096 is the same step except that it sets BOATTAKEN where this one sets BEDROLLTAKEN,
		// and both of them set GOEAST_DONE.
		PlayerPrefs.SetString ( "BEDROLLTAKEN", "true" );
		PlayerPrefs.SetString ( "GOEAST_DONE", "true" );
		PlayLoopedAudio("COMP147");
		// PlayerPrefs.GetString returns an empty string for a key that was never set, so a player
		// with no CABINVISITED flag gets the fork label. Both labels pass S0101.
		if ( PlayerPrefs.GetString ( "CABINVISITED" ) == "true" ) {
			TaskListOption ("GO BACK TO CABIN", "S0101");
		} else {
			TaskListOption ("GO BACK TO FORK", "S0101");
		}
	}

	IEnumerator S0096() {
		PlayAudio("COMP151");
		StartCoroutine("DelayedStopLoop");
		yield return new WaitForSeconds ( 1f );
		yield return new WaitUntil (() => isMainPlaying ());
		PlayerPrefs.SetString ( "BOATTAKEN", "true" );
		PlayerPrefs.SetString ( "GOEAST_DONE", "true" );
		PlayLoopedAudio("COMP147");
		if ( PlayerPrefs.GetString ( "CABINVISITED" ) == "true" ) {
			TaskListOption ("GO BACK TO CABIN", "S0101");
		} else {
			TaskListOption ("GO BACK TO FORK", "S0101");
		}
	}

	IEnumerator S0097() {
		// Show1Button runs on the coroutine's first step, and yield return 0 makes the method an
		// iterator that finishes one frame later.
		Show1Button ( "psa127M", "S0098" );
		yield return 0;
	}

	IEnumerator S0098() {
		ClearTaskList ();
		// Waits while Idle.isPlaying is true before stopping anything. Stopping "S0064L" by name
		// affects only instances that were started with the string form of StartCoroutine.
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( "S0064L" );
		PlayAudio("IDS-N06-woods1");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tmsidl031" ) );
		WriteText ( "ids-N06" );

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP044E");

		// The flag is stored before S0064 is started again below, so it is already set when that
		// coroutine begins.
		PlayerPrefs.SetString ( "CROWBARUSED", "true" );

		StartCoroutine ( "S0064" );
	}

	IEnumerator S0099() {

		// This is the same opening as S0103, S0113 and S0129: clear the task list, wait for Idle
		// to stop playing, then stop idleSegment before the new clip begins.
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( idleSegment );
		PlayAudio("COMP131");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00576B" ) );
		WriteText("lsa230B");

		yield return new WaitUntil (() => isMainPlaying ());
		// The clip name is read from the CODEPHRASE preference, so this line plays whatever was
		// stored under that key. The next WaitUntil holds the save until isMainPlaying() is true
		// again.
		PlayAudio( PlayerPrefs.GetString("CODEPHRASE"));

		yield return new WaitUntil (() => isMainPlaying ());
		// The name handed to SaveGame is S0100, the coroutine defined just below.
		SaveGame ( "S0100" );
		DisconnectPush ( 480 );
	}

	IEnumerator S0100() {
		// Unlike most steps, this one sets the background itself and starts no DelayedStopLoop.
		PlayBGAudio("WINDLOOP01");
		PlayAudio("CONNECT01-woods1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tmsidl006" ) );
		WriteText ( "connect01x1" );

		yield return new WaitForSeconds ( GetFloatFromFile ( "tmsidl007" ) );
		WriteText ( "connect01x2" );

		yield return new WaitUntil ( () => isMainPlaying () );
		PlayLoopedAudio ( "COMP044E" );

		// Holding either the key or the crowbar leads to S0064, and having neither leads to S0061.
		// The button label psa033 is the same in both cases.
		if (PlayerPrefs.GetString ("KEYTAKEN") == "true" || PlayerPrefs.GetString ("CROWBARTAKEN") == "true") {
			Show1Button ("psa033", "S0064");
		} else {
			Show1Button ("psa033", "S0061");
		}
	}


	IEnumerator S0101() {
		
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( "S0064L" );
		PlayAudio("COMP153A");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( 1f );
		yield return new WaitUntil (() => isMainPlaying ());
		PlayAudio( PlayerPrefs.GetString("CODEPHRASE"));

		yield return new WaitUntil (() => isMainPlaying ());
		// A first arrival, with CARVISITED not yet "true", passes 720 to DisconnectPush, and later
		// arrivals pass 420. In both branches CABINEXAMINED is checked before CABINVISITED, so
		// with both flags set the save goes to S1001. For example, with the cabin visited but not
		// examined, the first pass gives S1000 and 720, and a second pass with the same flags
		// gives S1000 and 420.
		if (PlayerPrefs.GetString ("CARVISITED") != "true") {
			if (PlayerPrefs.GetString ("CABINEXAMINED") == "true") {
				
				SaveGame ("S1001");
				DisconnectPush (720);
			} else if (PlayerPrefs.GetString ("CABINVISITED") == "true") {
				
				SaveGame ("S1000");
				DisconnectPush (720);
			} else {
				SaveGame ("S0062");
				DisconnectPush (720);
			}
			// Marked after the save target is chosen, so the next pass through S0101 takes the 420
			// branches.
			PlayerPrefs.SetString ( "CARVISITED", "true" );

			StopCoroutine ( "S0101" );
		} else if ( PlayerPrefs.GetString ( "CABINEXAMINED" ) == "true" ) {

			SaveGame ("S1001");
			DisconnectPush ( 420 );
		} else if ( PlayerPrefs.GetString ( "CABINVISITED" ) == "true" ) {
			
			SaveGame ("S1000");
			DisconnectPush ( 420 );
		} else{
			SaveGame ( "S0062" );
			DisconnectPush ( 420 );
		}
	}




	IEnumerator S0102() {
		Show1Button ( "psa034", "S0103" );
		yield return 0;
	}

	IEnumerator S0103() {
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( idleSegment );
		PlayAudio("COMP046");
		StartCoroutine("DelayedStopLoop");
		// DelayedStopBG is started as well as DelayedStopLoop, which none of the other steps here
		// do.
		StartCoroutine ( "DelayedStopBG" );

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00321" ) );
		WriteText("lsa099x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00322" ) );
		WriteText("lsa099x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00323" ) );
		WriteText("lsa099Bx1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00324" ) );
		WriteText("lsa099Bx2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00325" ) );
		WriteText("lsa099Bx3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00326" ) );
		WriteText("lsa099Bx4");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00327" ) );
		WriteText("lsa099Bx5");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00328" ) );
		WriteText("lsa099Bx6");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00329" ) );
		WriteText("lsa099Bx7");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00330" ) );
		WriteText("lsa099Bx8");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00331" ) );
		WriteText("lsa099Bx9");

		yield return new WaitUntil (() => isMainPlaying ());
		// The name handed to SaveGame is S0104, the coroutine defined next, and this path passes
		// 360 to DisconnectPush.
		SaveGame ( "S0104" );
		DisconnectPush ( 360 );
	}

	IEnumerator S0104() {
	
		// Unlike most steps, this one starts with no DelayedStopLoop.
		PlayAudio("COMP046T1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00332" ) );
		WriteText("lsa099T1x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00333" ) );
		WriteText("lsa099T1x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00334" ) );
		WriteText("lsa099T1x3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00335" ) );
		WriteText("lsa099T1x4");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP046B");
		// All three choices pass S0105, so the pick changes only the label key.
		Show3Buttons ( "psa034T1A", "S0105", "psa034T1B", "S0105", "psa034T1C", "S0105" );
	}

	IEnumerator S0105() {
		PlayAudio("COMP046T2" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00336" ) );
		WriteText("lsa099T2x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00337" ) );
		WriteText("lsa099T2x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00338" ) );
		WriteText("lsa099T2x3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00340" ) );
		WriteText("lsa099T2x5");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00341" ) );
		WriteText("lsa099T2x6");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00342" ) );
		WriteText("lsa099T3x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00343" ) );
		WriteText("lsa099T3x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00344" ) );
		WriteText("lsa100x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00345" ) );
		WriteText("lsa100x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP046B");
		Show1Button ( "psa035", "S0106" );
	}

	IEnumerator S0106() {
		PlayAudio("COMP047");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00346" ) );
		WriteText("lsa101");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP046B");
		// These are two different steps, but both S0107 and S0108 start S0109 directly when they
		// finish, so the paths rejoin.
		Show2Buttons ( "psa036A", "S0107", "psa036B", "S0108" );
	}

	IEnumerator S0107() {
		PlayAudio("COMP048");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00347" ) );
		WriteText("lsa102");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00348" ) );
		WriteText("lsa103x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00349" ) );
		WriteText("lsa103x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00350" ) );
		WriteText("lsa103x3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00351" ) );
		WriteText("lsa103x4");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00352" ) );
		WriteText("lsa103x5");

		yield return new WaitUntil (() => isMainPlaying ());
		// Starts the next step by name instead of showing a button, so this coroutine ends while
		// S0109 carries on.
		StartCoroutine("S0109");
	}

	IEnumerator S0108() {
		PlayAudio("COMP049");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00353" ) );
		WriteText("lsa104x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00354" ) );
		WriteText("lsa104x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00355" ) );
		WriteText("lsa104x3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00356" ) );
		WriteText("lsa104x4");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00357" ) );
		WriteText("lsa104x5");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00358" ) );
		WriteText("lsa104x6");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00359" ) );
		WriteText("lsa104x7");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00360" ) );
		WriteText("lsa104x8");

		yield return new WaitUntil (() => isMainPlaying ());
		StartCoroutine("S0109");
	}

	IEnumerator S0109() {
		// S0109 is entered straight from S0107 or S0108, both of which already started
		// DelayedStopLoop, and it starts none itself.
		PlayAudio("COMP050" );

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00361" ) );
		WriteText("lsa105");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP046B");
		Show1Button ( "psa037", "S0110" );
	}

	IEnumerator S0110() {
		PlayAudio("COMP050B" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00362" ) );
		WriteText("lsa106");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00363" ) );
		WriteText("lsa107x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00364" ) );
		WriteText("lsa107x2");

		//skips line 107x3
		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00366" ) );
		WriteText("lsa107x4");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00368" ) );
		WriteText("lsa107x6");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00369" ) );
		WriteText("lsa107x7");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00370" ) );
		WriteText("lsa107x8");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00371" ) );
		WriteText("lsa107x9");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00372" ) );
		WriteText("lsa107x10");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00373" ) );
		WriteText("lsa107x11");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00374" ) );
		WriteText("lsa107x12");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP050D");
		Show1Button ( "psa037B", "S0111" );
	}

	IEnumerator S0111() {
		PlayAudio("COMP050C");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00375" ) );
		WriteText("lsa107x13");

		yield return new WaitUntil (() => isMainPlaying ());
		// GOWEST_DONE is set before SaveGame is called with S0062, one of the step names that
		// S0101 can also choose.
		PlayerPrefs.SetString ( "GOWEST_DONE", "true" );
		SaveGame ( "S0062" );
		DisconnectPush ( 300 );
	}

	IEnumerator S0112() {
		Show1Button ( "psa038", "S0113" );
		yield return 0;
	}

	IEnumerator S0113() {
		// Shares its opening sequence with S0099, S0103 and S0129.
		ClearTaskList ();
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( idleSegment );
		PlayAudio("COMP051");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00376" ) );
		WriteText("lsa108");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00377" ) );
		WriteText("lsa109");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00378" ) );
		WriteText("lsa110x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00379" ) );
		WriteText("lsa110x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00380" ) );
		WriteText("lsa110x3");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00381" ) );
		WriteText("lsa111x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00382" ) );
		WriteText("lsa111x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP051B");
		Show1Button ( "psa039", "S0114" );
	}

	IEnumerator S0114() {
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa040", "S0115" );
	}

	IEnumerator S0115() {
		PlayAudio("COMP052" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00383" ) );
		WriteText("lsa112");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00384" ) );
		WriteText("lsa113");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP051B");
		Show1Button ( "psa041", "S0116" );
	}

	IEnumerator S0116() {
		PlayAudio("COMP053" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00385" ) );
		WriteText("lsa114");

		yield return new WaitUntil (() => isMainPlaying ());
		// Chains straight into S0117 with no button, the same way S0107 and S0108 chain into
		// S0109.
		StartCoroutine("S0117");
	}

	IEnumerator S0117() {
		PlayAudio("COMP054" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00386" ) );
		WriteText("lsa115");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00387" ) );
		WriteText("lsa116");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP054B");
		Show1Button ( "psa042", "S0118" );
	}

	IEnumerator S0118() {
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa043", "S0119" );
	}

	IEnumerator S0119() {
		PlayAudio("COMP055" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00388" ) );
		WriteText("lsa117");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00389" ) );
		WriteText("lsa118x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00390" ) );
		WriteText("lsa118x2");



		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP055B");
		Show1Button ( "psa044", "S0120" );
	}

	IEnumerator S0120() {
		PlayAudio("COMP056" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00391" ) );
		WriteText("lsa119x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00392" ) );
		WriteText("lsa119x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP056B");
		Show1Button ( "psa045", "S0121" );
	}

	IEnumerator S0121() {
		PlayAudio("COMP057" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00393" ) );
		WriteText("lsa120x1");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00394" ) );
		WriteText("lsa120x2");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00395" ) );
		WriteText("lsa121");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP057B");
		// Both choices pass S0123, so the pick changes only the label key.
		Show2Buttons ( "psa046", "S0123","psa047", "S0123" );
	}

	IEnumerator S0123() {
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa048", "S0124" );
	}

	IEnumerator S0124() {
		PlayAudio("COMP058" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00396" ) );
		WriteText("lsa122");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("COMP059");
		Show1Button ( "psa049", "S0125" );
	}

	IEnumerator S0125() {
		PlayAudio("COMP060" );
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00397" ) );
		WriteText("lsa123");

		yield return new WaitUntil (() => isMainPlaying ());
		// No looped clip is started before this button, unlike in the steps around it.
		Show1Button ( "psa050", "S0126" );
	}

	IEnumerator S0126() {
		yield return new WaitForSeconds ( 1.5f );
		Show1Button ( "psa051", "S0127" );
	}

	IEnumerator S0127() {
		PlayAudio("COMP062" );
		// A fixed 14-second wait is used here instead of a timing read through GetFloatFromFile.
		// Only after it is GONORTH_DONE set and the retry button, pointing at S0036, shown.
		yield return new WaitForSeconds ( 14f );
		PlayerPrefs.SetString ( "GONORTH_DONE", "true" );
		ShowRetryButton ( "S0036" );
		// death_loop starts only once isMainPlaying() is true, which can be later than the moment
		// the retry button appears.
		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio("death_loop");
	}

	IEnumerator S0128() {
		Show1Button ( "psa052", "S0129" );
		yield return 0;
	}

	IEnumerator S0129() {
		ClearTaskList ();
		// Waits for Idle to stop playing before stopping idleSegment, so the new clip below does
		// not start while Idle is still playing.
		yield return new WaitWhile (() => Idle.isPlaying);
		StopCoroutine ( idleSegment );
		PlayAudio("COMP063");
		StartCoroutine("DelayedStopLoop");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00398" ) );
		WriteText("lsa125");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00399" ) );
		WriteText("lsa126");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00400" ) );
		WriteText("lsa127x1");

		//skip 401
		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00402" ) );
		WriteText("lsa128");

		yield return new WaitForSeconds ( GetFloatFromFile ( "tms00403" ) );
		WriteText("lsa129");


		yield return new WaitUntil (() => isMainPlaying ());
		// The loop and the button to S0130 follow only after the last caption and the
		// isMainPlaying() wait.
		PlayLoopedAudio("COMP039B");
		Show1Button ( "psa053", "S0130" );
	}

	IEnumerator S0130() {
		yield return new WaitForSeconds ( 1.5f );
		// A pause-only step that waits 1.5 seconds and passes S0131 as the next step.
		Show1Button ( "psa054", "S0131" );
	}
}
