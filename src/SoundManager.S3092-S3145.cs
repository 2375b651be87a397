/*
 * Runs one stretch of a branching, audio-led sequence as a chain of Unity coroutines on the shared
 * SoundManager, one per step from S3092 to S3145. A typical step plays a clip and starts
 * DelayedStopLoop beside it. It then writes text keys after delays read through GetFloatFromFile
 * and waits until isMainPlaying() returns true. Last, it starts a looped clip and offers one, two
 * or three buttons whose second arguments name the next step. Forks at S3109 and S3114 rejoin at
 * S3113 and S3118, and S3133 is a hub that plays idle clips until one of its three choices stops
 * it by name. StartCoroutine and StopCoroutine find steps by these strings, so renaming a method
 * means changing every string that names it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour {

    /// <summary>
    /// The first step here; every delay is counted from the previous text write, so if tms01370
    /// gave 2.0 and tms01371 gave 3.5, the two texts would appear 2.0 s and 5.5 s after the clip
    /// starts.
    /// </summary>
    IEnumerator S3092()
    {
        PlayAudio("COMP391");
        // StartCoroutine runs DelayedStopLoop only up to its first yield and then returns, so it
        // keeps running alongside the rest of this step; starting it by string lets StopCoroutine
        // with the same string end it.
        StartCoroutine("DelayedStopLoop");
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 would hold the text here
        // until time runs again.
        yield return new WaitForSeconds(GetFloatFromFile("tms01370"));
        WriteText("lsa640x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01371"));
        WriteText("lsa640x2");
        // WaitUntil checks isMainPlaying() once per frame; if it never returns true, the step
        // stalls here with no looped clip and no button.
        yield return new WaitUntil(() => isMainPlaying());
        // COMP389 is the looped clip that every step from here through S3104 starts after its own
        // clip.
        PlayLoopedAudio("COMP389");
        // The button carries the label key psa288 and names S3093 as the next step; this coroutine
        // ends as soon as Show1Button returns.
        Show1Button("psa288", "S3093");

    }

    /// <summary>
    /// Same shape as S3092, with its own clip, two text keys and S3094 as the next step.
    /// </summary>
    IEnumerator S3093()
    {
        PlayAudio("COMP392");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01372"));
        WriteText("lsa641x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01373"));
        WriteText("lsa641x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa289", "S3094");

    }

    /// <summary>
    /// Writes only one text key, so just one delay passes before the wait on isMainPlaying().
    /// </summary>
    IEnumerator S3094()
    {
        PlayAudio("COMP393");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01374"));
        WriteText("lsa642");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa290", "S3095");

    }

    /// <summary>
    /// A pause step with no clip and no text: it waits 1.5 s of scaled time, then offers the next
    /// button, and it makes no audio call of its own.
    /// </summary>
    IEnumerator S3095()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa291", "S3096");
    }

    IEnumerator S3096()
    {
        PlayAudio("COMP394");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01375"));
        WriteText("lsa643x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01376"));
        WriteText("lsa643x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa292", "S3097");
    }

    /// <summary>
    /// Another 1.5 s pause step leading to S3098.
    /// </summary>
    IEnumerator S3097()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa293", "S3098");
    }

    /// <summary>
    /// Writes four text keys in turn, so the time from the clip to the last text is the sum of
    /// tms01378 to tms01381; for example, 1 + 2 + 1 + 3 gives 7 s.
    /// </summary>
    IEnumerator S3098()
    {
        PlayAudio("COMP395");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01378"));
        WriteText("lsa644x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01379"));
        WriteText("lsa644x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01380"));
        WriteText("lsa645x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01381"));
        WriteText("lsa645x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa294", "S3099");
    }

    /// <summary>
    /// Two text keys, then the COMP389 loop and a button for the pause step S3100.
    /// </summary>
    IEnumerator S3099()
    {
        PlayAudio("COMP396");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01382"));
        WriteText("lsa646x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01383"));
        WriteText("lsa646x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa295", "S3100");
    }

    IEnumerator S3100()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa296", "S3101");
    }

    /// <summary>
    /// Writes four keys, two of them without an x suffix, before the usual wait and button.
    /// </summary>
    IEnumerator S3101()
    {
        PlayAudio("COMP397");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01384"));
        WriteText("lsa647x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01385"));
        WriteText("lsa647x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01386"));
        WriteText("lsa648");
        yield return new WaitForSeconds(GetFloatFromFile("tms01387"));
        WriteText("lsa649");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa297", "S3102");
    }

    IEnumerator S3102()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa298", "S3103");
    }

    IEnumerator S3103()
    {
        PlayAudio("COMP398");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01388"));
        WriteText("lsa650x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01389"));
        WriteText("lsa650x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa299", "S3104");
    }

    /// <summary>
    /// The longest text run before the first fork: seven keys, each after its own delay, so the
    /// last appears after the sum of tms01390 to tms01396.
    /// </summary>
    IEnumerator S3104()
    {
        PlayAudio("COMP399");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01390"));
        WriteText("lsa651x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01391"));
        WriteText("lsa651x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01392"));
        WriteText("lsa651x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01393"));
        WriteText("lsa652");
        yield return new WaitForSeconds(GetFloatFromFile("tms01394"));
        WriteText("lsa653");
        yield return new WaitForSeconds(GetFloatFromFile("tms01395"));
        WriteText("lsa654");
        yield return new WaitForSeconds(GetFloatFromFile("tms01396"));
        WriteText("lsa655");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP389");
        Show1Button("psa300", "S3105");
    }

    IEnumerator S3105()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa301", "S3106");
    }

    /// <summary>
    /// Plays no one-shot clip and starts no DelayedStopLoop: after 1.5 s it starts the COMP401 loop
    /// and waits another 1.5 s, so its button comes 3 s after the step starts.
    /// </summary>
    IEnumerator S3106()
    {
        yield return new WaitForSeconds(1.5f);
        PlayLoopedAudio("COMP401");
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa302", "S3107");

    }

    IEnumerator S3107()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa303", "S3108");
    }

    /// <summary>
    /// From here each step picks its own loop, such as COMP403, instead of the COMP389 used
    /// earlier.
    /// </summary>
    IEnumerator S3108()
    {
        PlayAudio("COMP402");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01397"));
        WriteText("lsa656");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP403");
        Show1Button("psa304", "S3109");
    }

    /// <summary>
    /// Four text keys lead up to the first fork.
    /// </summary>
    IEnumerator S3109()
    {
        PlayAudio("COMP404");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01398"));
        WriteText("lsa657");
        yield return new WaitForSeconds(GetFloatFromFile("tms01399"));
        WriteText("lsa658");
        yield return new WaitForSeconds(GetFloatFromFile("tms01400"));
        WriteText("lsa659x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01401"));
        WriteText("lsa659x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP407");
        // Two buttons fork the path: psa305A leads to S3110, whose chain through S3111 and S3112
        // starts S3113 itself, while psa305B goes straight to S3113, so both paths run S3113.
        Show2Buttons("psa305A", "S3110", "psa305B", "S3113");
    }

    /// <summary>
    /// Start of the longer branch of the first fork, with one text key and the COMP409 loop.
    /// </summary>
    IEnumerator S3110()
    {
        PlayAudio("COMP408");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01402"));
        WriteText("lsa661");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP409");
        Show1Button("psa306", "S3111");
    }

    /// <summary>
    /// Pause step on the longer branch, leading to S3112.
    /// </summary>
    IEnumerator S3111()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa307", "S3112");
    }

    /// <summary>
    /// Last step of the longer branch; it ends with no looped clip and no button.
    /// </summary>
    IEnumerator S3112()
    {
        PlayAudio("COMP410");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01403"));
        WriteText("lsa662x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01404"));
        WriteText("lsa662x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01405"));
        WriteText("lsa663");
        yield return new WaitUntil(() => isMainPlaying());
        // Starts S3113 directly, so S3113 plays its clip as soon as isMainPlaying() returns true,
        // with no button press between them.
        StartCoroutine("S3113");
    }

    /// <summary>
    /// Both branches of the first fork meet here; five text keys precede the COMP414 loop.
    /// </summary>
    IEnumerator S3113()
    {
        PlayAudio("COMP411");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01406"));
        WriteText("lsa664");
        yield return new WaitForSeconds(GetFloatFromFile("tms01407"));
        WriteText("lsa665x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01408"));
        WriteText("lsa665x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01409"));
        WriteText("lsa666");
        yield return new WaitForSeconds(GetFloatFromFile("tms01410"));
        WriteText("lsa667");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP414");
        Show1Button("psa309", "S3114");
    }

    IEnumerator S3114()
    {
        PlayAudio("COMP415");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01411"));
        WriteText("lsa668");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP416");
        // Second fork: psa310A leads through S3115 to S3118, and psa311B leads through S3116 and
        // S3117 to S3118, so the B path has one more pause step before both rejoin.
        Show2Buttons("psa310A", "S3115", "psa311B", "S3116");
    }

    /// <summary>
    /// Pause step on the A branch; its button, psa310AB, goes straight to S3118.
    /// </summary>
    IEnumerator S3115()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa310AB", "S3118");
    }

    /// <summary>
    /// First of two pause steps on the B branch.
    /// </summary>
    IEnumerator S3116()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa311BA", "S3117");
    }

    /// <summary>
    /// Second pause step on the B branch; it rejoins the A branch at S3118.
    /// </summary>
    IEnumerator S3117()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa311BB", "S3118");
    }

    /// <summary>
    /// Both branches of the second fork meet here, and the COMP418 loop begins.
    /// </summary>
    IEnumerator S3118()
    {
        PlayAudio("COMP417");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01412"));
        WriteText("lsa671x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01413"));
        WriteText("lsa671x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01414"));
        WriteText("lsa672");
        yield return new WaitForSeconds(GetFloatFromFile("tms01415"));
        WriteText("lsa673");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP418");
        Show1Button("psa313", "S3119");
    }

    IEnumerator S3119()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa314", "S3120");
    }

    /// <summary>
    /// Uses the COMP418 loop again, as S3118, S3122 and S3124 do, so that loop stays the same
    /// across these steps.
    /// </summary>
    IEnumerator S3120()
    {
        PlayAudio("COMP419");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01416"));
        WriteText("lsa674");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP418");
        Show1Button("psa315", "S3121");
    }

    IEnumerator S3121()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa316", "S3122");
    }

    /// <summary>
    /// Four text keys, then the shared COMP418 loop.
    /// </summary>
    IEnumerator S3122()
    {
        PlayAudio("COMP420");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01417"));
        WriteText("lsa675x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01418"));
        WriteText("lsa675x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01419"));
        WriteText("lsa676x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01420"));
        WriteText("lsa676x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP418");
        Show1Button("psa317", "S3123");
    }

    IEnumerator S3123()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa318", "S3124");
    }

    /// <summary>
    /// Three keys with x1 to x3 suffixes are written one after another.
    /// </summary>
    IEnumerator S3124()
    {
        PlayAudio("COMP421");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01421"));
        WriteText("lsa677x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01422"));
        WriteText("lsa677x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01423"));
        WriteText("lsa677x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP418");
        Show1Button("psa319", "S3125");
    }

    IEnumerator S3125()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa320", "S3126");
    }

    /// <summary>
    /// Switches the loop to COMP423 after four text keys.
    /// </summary>
    IEnumerator S3126()
    {
        PlayAudio("COMP422");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01424"));
        WriteText("lsa678");
        yield return new WaitForSeconds(GetFloatFromFile("tms01425"));
        WriteText("lsa679x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01426"));
        WriteText("lsa679x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01427"));
        WriteText("lsa679x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP423");
        Show1Button("psa321", "S3127");
    }

    /// <summary>
    /// S3127 and S3128 are two pause steps in a row, each adding 1.5 s before its button.
    /// </summary>
    IEnumerator S3127()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa321B", "S3128");
    }

    IEnumerator S3128()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa322", "S3129");
    }

    /// <summary>
    /// Starts COMP426, the loop that every step from here through S3140 uses, including the hub and
    /// two of its choices.
    /// </summary>
    IEnumerator S3129()
    {
        PlayAudio("COMP424");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01428"));
        WriteText("lsa680");
        yield return new WaitForSeconds(GetFloatFromFile("tms01429"));
        WriteText("lsa681x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01430"));
        WriteText("lsa681x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa323", "S3130");
    }

    IEnumerator S3130()
    {
        PlayAudio("COMP427");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01431"));
        WriteText("lsa682x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01432"));
        WriteText("lsa682x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01433"));
        WriteText("lsa682x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa324", "S3131");
    }

    /// <summary>
    /// Five text keys, then the COMP426 loop and a button for S3132.
    /// </summary>
    IEnumerator S3131()
    {
        PlayAudio("COMP428");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01434"));
        WriteText("lsa683");
        yield return new WaitForSeconds(GetFloatFromFile("tms01435"));
        WriteText("lsa684");
        yield return new WaitForSeconds(GetFloatFromFile("tms01436"));
        WriteText("lsa685x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01437"));
        WriteText("lsa685x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01438"));
        WriteText("lsa685x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa325", "S3132");
    }

    /// <summary>
    /// Last step before the hub; five text keys, then the hub starts with no button.
    /// </summary>
    IEnumerator S3132()
    {
        PlayAudio("COMP430");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01439"));
        WriteText("lsa686x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01440"));
        WriteText("lsa686x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01441"));
        WriteText("lsa686x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01442"));
        WriteText("lsa687x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01443"));
        WriteText("lsa687x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        // Enters the hub without a button, since S3133 shows its own choices; starting it by
        // string is what lets the choices end it with StopCoroutine("S3133").
        StartCoroutine("S3133");
    }

    /// <summary>
    /// Hub step: shows three choices once, then loops with no exit, alternating the idle clips
    /// IDS-S03-woods1 and IDS-S02-woods2. StartCoroutine does not check for a running instance, so
    /// starting S3133 again without stopping it first would run two loops.
    /// </summary>
    IEnumerator S3133()
    {
        // The buttons are shown once, before the loop, so each return to the hub from S3134 or
        // S3140 shows them again.
        Show3Buttons("psa326A", "S3134", "psa326B", "S3135", "psa326C", "S3141");
        while (true){
            // Each idle clip follows a 20 s wait counted from the last text write, not from the
            // end of the previous clip; with tmsidl036 at 4, the first idle text appears 24 s
            // after the buttons, and the next clip starts 20 s after that.
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S02-woods2");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl035"));
            WriteText("ids-S02");
        }
    }

    /// <summary>
    /// Choice A: a side path that ends by restarting the hub, which brings back the three choices.
    /// </summary>
    IEnumerator S3134()
    {
        // Waits while Idle.isPlaying is true, so an idle clip already playing is heard to its end
        // before this choice's clip starts; the hub keeps running during this wait and is stopped
        // only after it.
        yield return new WaitWhile(() => Idle.isPlaying);
        // StopCoroutine with a string ends every S3133 started by that string on this component,
        // which ends the idle loop; without this call, idle clips would keep playing over this
        // path's audio.
        StopCoroutine("S3133");
        PlayAudio("COMP431");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01444"));
        WriteText("lsa688x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01445"));
        WriteText("lsa688x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01446"));
        WriteText("lsa688x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01447"));
        WriteText("lsa689");
        yield return new WaitForSeconds(GetFloatFromFile("tms01448"));
        WriteText("lsa690x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01449"));
        WriteText("lsa690x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01450"));
        WriteText("lsa691");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        // Starts a fresh hub; the earlier one was stopped above, so only one idle loop runs.
        StartCoroutine("S3133");
    }

    /// <summary>
    /// Choice B: stops the hub the same way as S3134, then runs the chain S3136 to S3140, which
    /// ends by restarting the hub.
    /// </summary>
    IEnumerator S3135()
    {
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S3133");
        PlayAudio("COMP432");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01451"));
        WriteText("lsa692x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01452"));
        WriteText("lsa692x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa328", "S3136");
    }

    /// <summary>
    /// Pause step inside choice B, leading to S3137.
    /// </summary>
    IEnumerator S3136()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa329", "S3137");
    }

    /// <summary>
    /// Writes eight text keys, the most of any step in this stretch, before the COMP426 loop.
    /// </summary>
    IEnumerator S3137()
    {
        PlayAudio("COMP433");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01453"));
        WriteText("lsa693");
        yield return new WaitForSeconds(GetFloatFromFile("tms01454"));
        WriteText("lsa694");
        yield return new WaitForSeconds(GetFloatFromFile("tms01455"));
        WriteText("lsa695x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01456"));
        WriteText("lsa695x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01458"));
        WriteText("lsa697x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01459"));
        WriteText("lsa697x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01460"));
        WriteText("lsa698x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01461"));
        WriteText("lsa698x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa330", "S3138");
    }

    /// <summary>
    /// Six keys in three x1/x2 pairs, then a button for S3139.
    /// </summary>
    IEnumerator S3138()
    {
        PlayAudio("COMP434");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01462"));
        WriteText("lsa699x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01463"));
        WriteText("lsa699x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01464"));
        WriteText("lsa700x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01465"));
        WriteText("lsa700x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01466"));
        WriteText("lsa701x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01467"));
        WriteText("lsa701x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa331", "S3139");
    }

    /// <summary>
    /// Three text keys, then a button for S3140.
    /// </summary>
    IEnumerator S3139()
    {
        PlayAudio("COMP435");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01468"));
        WriteText("lsa702x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01469"));
        WriteText("lsa702x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01470"));
        WriteText("lsa703");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        Show1Button("psa332", "S3140");
    }

    /// <summary>
    /// Last step of choice B; it ends by starting the hub rather than showing a button.
    /// </summary>
    IEnumerator S3140()
    {
        PlayAudio("COMP436");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01471"));
        WriteText("lsa704");
        yield return new WaitForSeconds(GetFloatFromFile("tms01472"));
        WriteText("lsa705x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01473"));
        WriteText("lsa705x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01474"));
        WriteText("lsa705x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01475"));
        WriteText("lsa706");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP426");
        // Returns to the hub that S3135 stopped at the start of this chain, so the three choices
        // and the idle loop come back, with only one loop running.
        StartCoroutine("S3133");
    }

    /// <summary>
    /// Choice C: stops the hub the same way and does not return to it; its chain runs from S3142 to
    /// S3145 under the COMP438 loop and never starts S3133 again.
    /// </summary>
    IEnumerator S3141()
    {
        // Like the other choices, lets any idle clip that is playing finish before stopping the
        // hub and playing COMP437.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S3133");
        PlayAudio("COMP437");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01476"));
        WriteText("lsa707x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01477"));
        WriteText("lsa707x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01478"));
        WriteText("lsa708x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01479"));
        WriteText("lsa708x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP438");
        Show1Button("psa334", "S3142");
    }

    /// <summary>
    /// Five text keys, then the COMP438 loop again and a button for S3143.
    /// </summary>
    IEnumerator S3142()
    {
        PlayAudio("COMP439");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01481"));
        WriteText("lsa709");
        yield return new WaitForSeconds(GetFloatFromFile("tms01482"));
        WriteText("lsa710");
        yield return new WaitForSeconds(GetFloatFromFile("tms01483"));
        WriteText("lsa711");
        yield return new WaitForSeconds(GetFloatFromFile("tms01484"));
        WriteText("lsa712x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01485"));
        WriteText("lsa712x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP438");
        Show1Button("psa335", "S3143");
    }

    /// <summary>
    /// A single text key, then the loop and the button for S3144.
    /// </summary>
    IEnumerator S3143()
    {
        PlayAudio("COMP441");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01486"));
        WriteText("lsa713");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP438");
        Show1Button("psa336", "S3144");
    }

    /// <summary>
    /// Three text keys with x1 to x3 suffixes, then a button for S3145.
    /// </summary>
    IEnumerator S3144()
    {
        PlayAudio("COMP442");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01487"));
        WriteText("lsa714x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01488"));
        WriteText("lsa714x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01489"));
        WriteText("lsa714x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP438");
        Show1Button("psa337", "S3145");
    }

    /// <summary>
    /// Five text keys, then the last hand-off of this chain.
    /// </summary>
    IEnumerator S3145()
    {
        PlayAudio("COMP443");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01490"));
        WriteText("lsa715");
        yield return new WaitForSeconds(GetFloatFromFile("tms01491"));
        WriteText("lsa716x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01492"));
        WriteText("lsa716x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01493"));
        WriteText("lsa716x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01494"));
        WriteText("lsa717");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP438");
        // Names S3146 as the next step, reached through the psa338 button.
        Show1Button("psa338", "S3146");
    }
}
