/*
 * Plays the desert part of the story as a chain of Unity coroutines. Each step plays one voice
 * clip, shows subtitle keys after delays read by key through GetFloatFromFile, and then hands
 * control to the player through buttons. Steps refer to each other only by method name as strings,
 * through StartCoroutine or the Show1Button, Show2Buttons and Show3Buttons calls, so renaming a
 * step means updating every string that names it. Most steps start DelayedStopLoop, and sometimes
 * DelayedStopBG, alongside the timed text, wait until isMainPlaying returns true, then start the
 * next looped clip and show choices. A water-filling puzzle in the middle sets the shared fields
 * PuzzleToSkip and isPlayingFindWater, and every branch later rejoins at S4138 and S4142.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;

public partial class SoundManager : MonoBehaviour {

	#region DesertScene

	/// <summary>
	/// Opens the desert steps by playing its clip and starting both DelayedStopBG and
	/// DelayedStopLoop. Neither is yielded on, so the subtitle timing below begins in the same
	/// frame instead of after them.
	/// </summary>
	IEnumerator S4103 () {
		//WTG

		PlayAudio ("COMP631");

        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");

        // Each delay counts from the previous WriteText, not from the start of the clip, so the
        // delays add up. If the first two keys held 2 and 3 seconds, lsb086x1 would appear 5
        // seconds after PlayAudio. Changing one value shifts every later line of the step.
        yield return new WaitForSeconds (GetFloatFromFile ("tms02178"));
		WriteText ("lsb085x1");
		
		yield return new WaitForSeconds (GetFloatFromFile ("tms02180"));
		WriteText ("lsb086x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02181"));
		WriteText ("lsb086x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02182"));
		WriteText ("lsb086x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02183"));
		WriteText ("lsb086x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02184"));
		WriteText ("lsb087x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02185"));
		WriteText ("lsb087x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02186"));
		WriteText ("lsb088x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02187"));
		WriteText ("lsb088x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02188"));
		WriteText ("lsb088x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02189"));
		WriteText ("lsb088x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02190"));
		WriteText ("lsb089x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02191"));
		WriteText ("lsb089x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02192"));
		WriteText ("lsb089x3");

		// WaitUntil checks isMainPlaying once per frame and resumes on the first frame it returns
		// true. The new background, the loop and the button only come after that, however long the
		// subtitle delays ran.
		yield return new WaitUntil (() => isMainPlaying ());
		PlayBGAudio ("DESERTBG03");
		PlayLoopedAudio ("COMP618B");

		// Show1Button pairs a label key with a step name. The name must match a method in this
		// class exactly, because steps are looked up by string.
		Show1Button ("psa494", "S4104");
		
	}

	/// <summary>
	/// Starts DelayedStopLoop but not DelayedStopBG, so the DESERTBG03 background started at the
	/// end of S4103 is not touched by this step.
	/// </summary>
	IEnumerator S4104 () {
		//The road ahead forks to the right and left.
		PlayAudio ("COMP632");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02193"));
		WriteText ("lsb090");

		yield return new WaitUntil (() => isMainPlaying ());
		// COMP618C is started again at the end of each step through S4109, after each of those
		// steps has started DelayedStopLoop at its beginning.
		PlayLoopedAudio ("COMP618C");

		Show1Button ("psa495", "S4105");
	}

	IEnumerator S4105 () {
		//Go to the left!
		PlayAudio ("COMP633");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02194"));
		WriteText ("lsb090x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02195"));
		WriteText ("lsb090x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP618C");

		Show1Button ("psa496", "S4106");
	}

	IEnumerator S4106 () {
		//1st round table
		PlayAudio ("COMP634");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02196"));
		WriteText ("lsb092");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP618C");

		Show1Button ("psa497", "S4107");

	}

	IEnumerator S4107 () {
		//1st round table

		PlayAudio ("COMP635");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02197"));
		WriteText ("lsb093x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02198"));
		WriteText ("lsb093x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02199"));
		WriteText ("lsb093x3");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP618C");

		Show1Button ("psa498", "S4108");
	}

	IEnumerator S4108 () {

		// This step shows four timed lines and then a two-button choice, with no PlayBGAudio call.
		PlayAudio ("COMP636");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02200"));
		WriteText ("lsb094x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02201"));
		WriteText ("lsb094x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02202"));
		WriteText ("lsb094x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02203"));
		WriteText ("lsb095");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP618C");

		// Both buttons name S4109, so the choice changes only the label the player picks, not the
		// path taken.
		Show2Buttons ("psa499A", "S4109","psa499B","S4109");
	}

	IEnumerator S4109 () {
		//Go to the left!

		SaveGame ("S4109");

		// The background is started here before the clip. Most other steps call PlayBGAudio only
		// after their isMainPlaying wait.
		PlayBGAudio ("DESERTBG03");
		PlayAudio ("COMP637");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02204"));
		WriteText ("lsb096x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02205"));
		WriteText ("lsb096x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02206"));
		WriteText ("lsb097x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02207"));
		WriteText ("lsb097x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02208"));
		WriteText ("lsb097x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02209"));
		WriteText ("lsb097x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02210"));
		WriteText ("lsb098");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP618C");

		// Starts the puzzle step directly with no button, so the dialogue runs straight into the
		// puzzle once isMainPlaying is true.
		StartCoroutine("S4110");
	}

    /// <summary>
    /// Opens the water puzzle and holds the story until it is solved. PuzzleToSkip and
    /// isPlayingFindWater are set before the wait and stay set until S4111 clears them, so any code
    /// reading them during the puzzle sees them set.
    /// </summary>
    IEnumerator S4110()
    {
        ShowFindWaterPanel();
        PuzzleToSkip = "FindWater";
        isPlayingFindWater = true;

        // GetComponent is called again on every frame the condition is checked. The wait ends only
        // when Check returns exactly 1; any other value keeps it waiting.
        yield return new WaitUntil(() => FindWaterPanel.GetComponent<FillWaterManager>().Check() == 1);

        // Reaching this line means Check returned 1, so the event always carries hasSkipped false.
        // It is not sent if the coroutine is stopped before the puzzle is solved.
        Analytics.CustomEvent("FindWaterSkipped", new Dictionary<string, object>
			{
			{"hasSkipped", false },
			});

        // A fixed one-second pause, not read from file, separates the solved puzzle from the next
        // step.
        yield return new WaitForSeconds(1);

        StartCoroutine("S4111");
    }

	/// <summary>
	/// Clears both puzzle fields set in S4110 before anything else, then calls CloseTOTL and saves
	/// under this step's name. Because of that order, the save happens after the puzzle state is
	/// reset.
	/// </summary>
	IEnumerator S4111 () {
		//Yup.

		PuzzleToSkip = string.Empty;
		isPlayingFindWater = false;

		CloseTOTL ();
		SaveGame ("S4111");

		PlayAudio ("COMP639");

        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02214"));
		WriteText ("lsb100x1");


		yield return new WaitForSeconds (GetFloatFromFile ("tms02216"));
		WriteText ("lsb101");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02217"));
		WriteText ("lsb102x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02218"));
		WriteText ("lsb102x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02219"));
		WriteText ("lsb103x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02220"));
		WriteText ("lsb103x2");

		// Both the background and the loop were stopped through coroutines at the start of this
		// step; DESERTBG04 and COMP640 start here only once isMainPlaying is true.
		yield return new WaitUntil (() => isMainPlaying ());
		PlayBGAudio ("DESERTBG04");
		PlayLoopedAudio ("COMP640");

		Show1Button ("psa500", "S4112");
	}

	/// <summary>
	/// Follows the usual pattern with three timed lines and restarts the COMP640 loop before the
	/// button to S4113.
	/// </summary>
	IEnumerator S4112 () {
		//OK!
		PlayAudio ("COMP641");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02221"));
		WriteText ("lsb104");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02222"));
		WriteText ("lsb105x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02223"));
		WriteText ("lsb105x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640");

		Show1Button ("psa501", "S4113");
	}

	IEnumerator S4113 () {
		//Hmm... what do I have in my bag... trail mix, camera, flashlight

		PlayAudio ("COMP642");

        StartCoroutine("DelayedStopLoop");

        // Two timed lines, then the loop is restarted and a single button leads on to S4114.
        yield return new WaitForSeconds (GetFloatFromFile ("tms02224"));
		WriteText ("lsb106");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02225"));
		WriteText ("lsb108");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640");

		Show1Button ("psa502", "S4114");
	}

	IEnumerator S4114 () {
		//Mate, I have a camera, which camera do you fucking have on you that would be perfect for this kind of thing?

		PlayAudio ("COMP643");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02226"));
		WriteText ("lsb109");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640");

		// Both buttons name S4115, so either answer continues the same way.
		Show2Buttons ("psa503A", "S4115","psa503B","S4115");
	}

	/// <summary>
	/// Starts DelayedStopBG as well as DelayedStopLoop, but no PlayBGAudio call follows until
	/// S4117.
	/// </summary>
	IEnumerator S4115 () {
		//Look no more, you found it right here boy!

		PlayAudio ("COMP644");

        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02227"));
		WriteText ("lsb111");


		yield return new WaitUntil (() => isMainPlaying ());
		// COMP645 becomes the loop for S4115 and S4116; S4117 goes back to COMP640.
		PlayLoopedAudio ("COMP645");

		Show1Button ("psa503C", "S4116");
	}

	/// <summary>
	/// Five timed lines under the COMP645 loop, then a single button to S4117.
	/// </summary>
	IEnumerator S4116 () {
		PlayAudio ("COMP646");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02228"));
		WriteText ("lsb112");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02229"));
		WriteText ("lsb113x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02230"));
		WriteText ("lsb113x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02231"));
		WriteText ("lsb115x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02232"));
		WriteText ("lsb115x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP645");

		Show1Button ("psa504", "S4117");
	}

	IEnumerator S4117 () {
		//Family picture right there... big one too.
		PlayAudio ("COMP647");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02233"));
		WriteText ("lsb116x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02234"));
		WriteText ("lsb116x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02235"));
		WriteText ("lsb117x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02236"));
		WriteText ("lsb117x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02237"));
		WriteText ("lsb118x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02238"));
		WriteText ("lsb118x2");

		yield return new WaitUntil (() => isMainPlaying ());
		// The first PlayBGAudio call since S4115 started DelayedStopBG.
		PlayBGAudio ("DESERTBG04");
		PlayLoopedAudio ("COMP640");

		Show1Button ("psa505", "S4118");
	}

	/// <summary>
	/// Six timed lines, then the COMP640 loop and a single button to S4119.
	/// </summary>
	IEnumerator S4118 () {
		//Uh... oka... that's it? What's going onn?
		PlayAudio ("COMP648");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02239"));
		WriteText ("lsb119x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02240"));
		WriteText ("lsb119x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02241"));
		WriteText ("lsb119x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02242"));
		WriteText ("lsb119x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02243"));
		WriteText ("lsb120x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02244"));
		WriteText ("lsb120x2");


		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640");

		Show1Button ("psa506", "S4119");
	}

	IEnumerator S4119 () {
		PlayAudio ("COMP649");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02245"));
		WriteText ("lsb121");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02246"));
		WriteText ("lsb122x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02247"));
		WriteText ("lsb122x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02248"));
		WriteText ("lsb122x3");

		yield return new WaitUntil (() => isMainPlaying ());
		// The loop changes to COMP640B here and is kept through S4120.
		PlayLoopedAudio ("COMP640B");

		Show1Button ("psa507", "S4120");
	}

	IEnumerator S4120 () {
		PlayAudio ("COMP650");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02249"));
		WriteText ("lsb123x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02250"));
		WriteText ("lsb123x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02251"));
		WriteText ("lsb123x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02252"));
		WriteText ("lsb123x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02253"));
		WriteText ("lsb124");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02254"));
		WriteText ("lsb125x1");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640B");

		Show1Button ("psa508", "S4121");
	}

	/// <summary>
	/// The longest run of timed lines in these steps. Each wait is still measured from the previous
	/// WriteText, so a change to any early delay moves all later lines.
	/// </summary>
	IEnumerator S4121 () {
		PlayAudio ("COMP651");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02256"));
		WriteText ("lsb126");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02257"));
		WriteText ("lsb127x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02258"));
		WriteText ("lsb127x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02259"));
		WriteText ("lsb127x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02260"));
		WriteText ("lsb128x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02261"));
		WriteText ("lsb128x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02262"));
		WriteText ("lsb128x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02263"));
		WriteText ("lsb129");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02264"));
		WriteText ("lsb130");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02265"));
		WriteText ("lsb131");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02266"));
		WriteText ("lsb132x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02267"));
		WriteText ("lsb132x2");


		yield return new WaitUntil (() => isMainPlaying ());
		// The loop changes again to COMP640C, which S4122 keeps.
		PlayLoopedAudio ("COMP640C");

		Show1Button ("psa509", "S4122");
	}

	IEnumerator S4122 () {
		PlayAudio ("COMP652");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02268"));
		WriteText ("lsb133x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02269"));
		WriteText ("lsb133x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02270"));
		WriteText ("lsb133x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02271"));
		WriteText ("lsb133x4");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02272"));
		WriteText ("lsb134");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP640C");

		// Branch point. The first button continues through S4123 to S4130; the second goes through
		// S4131 to S4134. Both routes reach S4138.
		Show2Buttons ("psa510A", "S4123","psa510B","S4131");
	}

	IEnumerator S4123 () {
		PlayAudio ("COMP653");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02273"));
		WriteText ("lsb135");

		yield return new WaitUntil (() => isMainPlaying ());
		// Switches the loop to COMP654, the same clip the S4131 branch and the S4124 to S4126
		// steps use.
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa511", "S4124");
	}

	IEnumerator S4124 () {
		PlayAudio ("COMP655");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02274"));
		WriteText ("lsb136");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		// Starts S4125 directly, which shows the button for S4126 without any wait.
		StartCoroutine("S4125");

	}

	/// <summary>
	/// The yield return 0 makes this an iterator StartCoroutine can run. It waits one frame after
	/// the button is shown and then ends.
	/// </summary>
	IEnumerator S4125 () {
		Show1Button ("psa512", "S4126");

        yield return 0;
	}

	/// <summary>
	/// Shows the same button as S4125, but only after a fixed 1.5-second pause. The second button
	/// of S4135 leads here, rejoining the first branch at S4126.
	/// </summary>
	IEnumerator S4125B () {
		yield return new WaitForSeconds (1.5f);
		Show1Button ("psa512", "S4126");
	}

	IEnumerator S4126 () {
		PlayAudio ("COMP656");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02275"));
		WriteText ("lsb137x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02276"));
		WriteText ("lsb137x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02277"));
		WriteText ("lsb137x3");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02278"));
		WriteText ("lsb137x4");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa513", "S4127");
	}

	/// <summary>
	/// Nine timed lines, then the loop changes to COMP660 for S4127 and S4128.
	/// </summary>
	IEnumerator S4127 () {
		PlayAudio ("COMP657");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02279"));
		WriteText ("lsb138x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02280"));
		WriteText ("lsb138x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02281"));
		WriteText ("lsb138x3");
		
		yield return new WaitForSeconds (GetFloatFromFile ("tms02283"));
		WriteText ("lsb139");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02284"));
		WriteText ("lsb140x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02285"));
		WriteText ("lsb140x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02286"));
		WriteText ("lsb141");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02287"));
		WriteText ("lsb142x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02288"));
		WriteText ("lsb142x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP660");

		Show1Button ("psa514", "S4128");
	}

	IEnumerator S4128 () {
		PlayAudio ("COMP661");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02289"));
		WriteText ("lsb143");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP660");

		Show1Button ("psa515", "S4129");
	}

	/// <summary>
	/// Five timed lines, then the loop changes to COMP660B before the button to S4130.
	/// </summary>
	IEnumerator S4129 () {
		PlayAudio ("COMP662");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02290"));
		WriteText ("lsb144x1");
	
		yield return new WaitForSeconds (GetFloatFromFile ("tms02291"));
		WriteText ("lsb144x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02292"));
		WriteText ("lsb145x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02293"));
		WriteText ("lsb145x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02294"));
		WriteText ("lsb146");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP660B");

		Show1Button ("psa516", "S4130");
	}

	IEnumerator S4130 () {
		PlayAudio ("COMP663");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02295"));
		WriteText ("lsb147");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02296"));
		WriteText ("lsb148x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02297"));
		WriteText ("lsb148x2");

		yield return new WaitUntil (() => isMainPlaying ());
		// COMP664 is the same loop S4137 starts before S4138, so the three-way choice plays over
		// it from either route.
		PlayLoopedAudio ("COMP664");

		// Starts S4138 at once without a button. This route never writes WATERNOTFILTERED.
		StartCoroutine("S4138");
	}

	/// <summary>
	/// First step of the second branch from S4122. It uses the COMP654 loop like S4123 to S4126.
	/// </summary>
	IEnumerator S4131 () {
		PlayAudio ("COMP669");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02315"));
		WriteText ("lsb164");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa518", "S4132");
	}

	/// <summary>
	/// Three timed lines, then the COMP654 loop again and a single button to S4133.
	/// </summary>
	IEnumerator S4132 () {
		PlayAudio ("COMP670");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02316"));
		WriteText ("lsb165x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02317"));
		WriteText ("lsb165x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02318"));
		WriteText ("lsb165x3");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa519", "S4133");
	}

	/// <summary>
	/// Two timed lines and the same loop restart before the button to S4134.
	/// </summary>
	IEnumerator S4133 () {
		PlayAudio ("COMP671");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02319"));
		WriteText ("lsb166x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02320"));
		WriteText ("lsb166x2");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa520", "S4134");
	}

	IEnumerator S4134 () {
		PlayAudio ("COMP672");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02321"));
		WriteText ("lsb167x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02322"));
		WriteText ("lsb167x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02323"));
		WriteText ("lsb167x3");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		// Two-way branch. S4135 offers a further choice after a delay, while S4136 leads toward
		// S4137 after a shorter one.
		Show2Buttons ("psa521A", "S4135","psa521B","S4136");
	}

	/// <summary>
	/// Plays no clip and waits a fixed 6 seconds, not a value from file. The first button continues
	/// to S4137; the second returns to the other branch through S4125B.
	/// </summary>
	IEnumerator S4135 () {
		//Yessir

		yield return new WaitForSeconds (6);
		Show2Buttons ("psa521AA","S4137","psa521AB", "S4125B");
	}

	/// <summary>
	/// Waits a fixed 1.5 seconds, then shows one button. Both S4135 and S4136 can reach S4137.
	/// </summary>
	IEnumerator S4136 () {
		yield return new WaitForSeconds (1.5f);
		Show1Button ("psa522", "S4137");
	}

	IEnumerator S4137 () {
		//Nevermind, ill do it myself

		PlayAudio ("COMP673");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02324"));
		WriteText ("lsb168");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02325"));
		WriteText ("lsb169");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02326"));
		WriteText ("lsb170");

		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP664");

		// Stores the string "true" under WATERNOTFILTERED in PlayerPrefs. Among these steps, only
		// S4137 writes it, so reaching S4138 through S4130 leaves the key as it was.
		PlayerPrefs.SetString ("WATERNOTFILTERED", "true");

		StartCoroutine("S4138");
	}

	/// <summary>
	/// Three-way choice. Each of S4139, S4140 and S4141 ends by starting S4142, so the three paths
	/// meet again. The yield return 0 lets it run as a coroutine and ends it after one frame.
	/// </summary>
	IEnumerator S4138 () {
		Show3Buttons ("psa517A", "S4139","psa517B", "S4140","psa517C", "S4141");

        yield return 0;
	}

	IEnumerator S4139 () {
		//Dig

		PlayAudio ("COMP665");

        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds (GetFloatFromFile ("tms02298"));
		WriteText ("lsb149x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02299"));
		WriteText ("lsb149x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02300"));
		WriteText ("lsb150x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02301"));
		WriteText ("lsb150x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02302"));
		WriteText ("lsb151x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02303"));
		WriteText ("lsb151x2");

		// No looped clip is started after this wait. S4142 starts COMP654 once its own
		// isMainPlaying wait ends.
		yield return new WaitUntil (() => isMainPlaying ());

		StartCoroutine("S4142");
	}

	IEnumerator S4140 () {
		//Mate, we got to move... we forgot about you

		PlayAudio ("COMP667");

        StartCoroutine("DelayedStopLoop");

        // Same shape as S4139: five timed lines, then the wait and a direct start of S4142 with no
        // button.
        yield return new WaitForSeconds (GetFloatFromFile ("tms02304"));
		WriteText ("lsb153");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02305"));
		WriteText ("lsb154");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02306"));
		WriteText ("lsb156x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02307"));
		WriteText ("lsb156x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02308"));
		WriteText ("lsb157x1");

		yield return new WaitUntil (() => isMainPlaying ());

		StartCoroutine("S4142");

	}

	IEnumerator S4141 () {
		//Check

		PlayAudio ("COMP668");

        StartCoroutine("DelayedStopLoop");

        // The third choice follows the same shape and also starts S4142 directly.
        yield return new WaitForSeconds (GetFloatFromFile ("tms02310"));
		WriteText ("lsb159x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02311"));
		WriteText ("lsb159x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02312"));
		WriteText ("lsb161x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02313"));
		WriteText ("lsb161x2");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02314"));
		WriteText ("lsb162");

		yield return new WaitUntil (() => isMainPlaying ());

		StartCoroutine("S4142");
	}

	/// <summary>
	/// Shared end of the three choices. It plays its clip without starting DelayedStopLoop, then
	/// after the isMainPlaying wait restarts the COMP654 loop and shows the button leading to
	/// S4143.
	/// </summary>
	IEnumerator S4142 () {


		PlayAudio ("COMP677");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02327"));
		WriteText ("lsb187x1");

		yield return new WaitForSeconds (GetFloatFromFile ("tms02328"));
		WriteText ("lsb187x2");

		
		yield return new WaitUntil (() => isMainPlaying ());
		PlayLoopedAudio ("COMP654");

		Show1Button ("psa524", "S4143");
	}

	#endregion

}
