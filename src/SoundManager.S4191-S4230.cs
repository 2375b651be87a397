/*
 * Runs a chain of timed step coroutines on this partial SoundManager. A typical step plays a
 * one-shot clip by key and starts DelayedStopLoop beside it. It then alternates waits, whose
 * length in seconds comes from GetFloatFromFile, with WriteText calls, so the text keys appear one
 * after another. Next it stays suspended until isMainPlaying returns true, starts a looped clip,
 * and ends by passing label keys and the names of other coroutines here to Show1Button or
 * Show2Buttons, which links each step to the next. The only state written directly is PlayerPrefs,
 * in S4198 and S4199.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public partial class SoundManager : MonoBehaviour {
    /// <summary>
    /// The waits add up rather than all counting from the start. If tms02456 gave 2 and tms02457
    /// gave 1.5, lsb271x1 would be written 2 seconds in and lsb271x2 at 3.5 seconds. Each delay is
    /// looked up only when its yield is reached, so this step lasts the sum of its thirteen
    /// looked-up delays plus however long the isMainPlaying wait takes.
    /// </summary>
    private IEnumerator S4191() {
        PlayAudio("COMP721");
        // StartCoroutine with a string launches DelayedStopLoop as a separate coroutine and
        // returns at once, so it runs alongside this step instead of before the first text. The
        // string must match a method on this MonoBehaviour exactly, because a misspelt name only
        // shows up at run time.
        StartCoroutine("DelayedStopLoop");
        // A fresh WaitForSeconds is built for each gap, so changing the value behind one key moves
        // this text and every later one in the step, but no earlier ones.
        yield return new WaitForSeconds(GetFloatFromFile("tms02456"));
        WriteText("lsb271x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02457"));
        WriteText("lsb271x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02458"));
        WriteText("lsb271x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02459"));
        WriteText("lsb272x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02460"));
        WriteText("lsb272x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02461"));
        WriteText("lsb272x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02462"));
        WriteText("lsb273x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02463"));
        WriteText("lsb273x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02464"));
        WriteText("lsb273x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02465"));
        WriteText("lsb273x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02466"));
        WriteText("lsb273x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms02467"));
        WriteText("lsb273x6");
        yield return new WaitForSeconds(GetFloatFromFile("tms02468"));
        WriteText("lsb274");
        // WaitUntil re-evaluates the lambda once per frame, and the looped clip and button are
        // held back until isMainPlaying returns true. If it never does, the step stops here and no
        // button is shown.
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip is started only after the wait above has ended. COMP712 is the loop key
        // used by most steps in this part of the chain.
        PlayLoopedAudio("COMP712");
        // The second argument names a coroutine of this class as a plain string, so the compiler
        // cannot check that it matches S4192 after a rename. Every Show1Button and Show2Buttons
        // call below has the same dependency on exact method names.
        Show1Button("psa563", "S4192");
    }

    /// <summary>
    /// Same shape as the step before, with three text keys, then the isMainPlaying wait and the
    /// COMP712 loop before S4193 is handed on.
    /// </summary>
    private IEnumerator S4192() {
        PlayAudio("COMP722");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02469"));
        WriteText("lsb275x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02470"));
        WriteText("lsb275x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02471"));
        WriteText("lsb275x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa564", "S4193");
    }

    private IEnumerator S4193() {
        PlayAudio("COMP723");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02472"));
        WriteText("lsb276");
        yield return new WaitForSeconds(GetFloatFromFile("tms02473"));
        WriteText("lsb277x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02474"));
        WriteText("lsb277x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa565", "S4194");
    }

    private IEnumerator S4194() {
        PlayAudio("COMP724");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02475"));
        WriteText("lsb278x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02476"));
        WriteText("lsb278x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa566", "S4195");
    }

    /// <summary>
    /// Five texts are paced by five consecutive timing keys, tms02477 to tms02481, one key per gap.
    /// </summary>
    private IEnumerator S4195() {
        PlayAudio("COMP725");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02477"));
        WriteText("lsb279x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02478"));
        WriteText("lsb279x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02479"));
        WriteText("lsb279x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02480"));
        WriteText("lsb279x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02481"));
        WriteText("lsb279x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa567", "S4196");
    }

    private IEnumerator S4196() {
        PlayAudio("COMP726");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02482"));
        WriteText("lsb280x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02483"));
        WriteText("lsb280x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02484"));
        WriteText("lsb280x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa568", "S4197");
    }

    private IEnumerator S4197() {
        PlayAudio("COMP727");
        StartCoroutine("DelayedStopLoop");
        // Timing keys are fetched by their exact names, so what decides each gap is the key
        // written on that line, not its place in the numbering.
        yield return new WaitForSeconds(GetFloatFromFile("tms02486"));
        WriteText("lsb281x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02487"));
        WriteText("lsb281x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02490"));
        WriteText("lsb282x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02491"));
        WriteText("lsb282x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02492"));
        WriteText("lsb283");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        // Show2Buttons takes two label and coroutine pairs, and here they name different
        // coroutines, S4198 and S4199. Those two differ only in the PlayerPrefs key they set
        // before both go on into S4200.
        Show2Buttons("psa569A", "S4198", "psa569B", "S4199");
    }

    /// <summary>
    /// Records which button led here before any audio plays, by writing the string "true" under
    /// LIVERLEFT, and then starts the shared continuation S4200.
    /// </summary>
    private IEnumerator S4198() {
        // PlayerPrefs is Unity's persistent key-value store, so this value outlives the coroutine
        // and can be read back with GetString under the same key.
        PlayerPrefs.SetString("LIVERLEFT", "true");
        StartCoroutine("S4200");
        // S4200 was started before this yield, so it has already run up to its own first wait in
        // this same frame. The yield then suspends this wrapper for one frame, after which it
        // simply ends.
        yield return 0;
    }
    /// <summary>
    /// Mirror of S4198 for the other button, with the same hand-off to S4200. The HEARTLEFT key
    /// written here is the only difference between the two branches.
    /// </summary>
    private IEnumerator S4199() {
        PlayerPrefs.SetString("HEARTLEFT", "true");
        StartCoroutine("S4200");
        yield return 0;
    }
    /// <summary>
    /// Shared continuation of both branches. From here through S4202 the looped clip key is
    /// COMP729B instead of COMP712, and S4203 switches back.
    /// </summary>
    private IEnumerator S4200() {
        PlayAudio("COMP728");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02493"));
        WriteText("lsb284");
        yield return new WaitForSeconds(GetFloatFromFile("tms02494"));
        WriteText("lsb286");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP729B");
        Show1Button("psa570", "S4201");
    }

    /// <summary>
    /// Shortest spoken step in this run, with one timed text before the loop and button, still
    /// keeping the COMP729B loop.
    /// </summary>
    private IEnumerator S4201() {
        PlayAudio("COMP730");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02495"));
        WriteText("lsb288");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP729B");
        Show1Button("psa571", "S4202");
    }

    private IEnumerator S4202() {
        PlayAudio("COMP731");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02496"));
        WriteText("lsb289x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02497"));
        WriteText("lsb289x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02498"));
        WriteText("lsb290x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02499"));
        WriteText("lsb290x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP729B");
        Show1Button("psa572", "S4203");
    }

    private IEnumerator S4203() {
        PlayAudio("COMP732");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02500"));
        WriteText("lsb291");
        yield return new WaitForSeconds(GetFloatFromFile("tms02501"));
        WriteText("lsb292");
        yield return new WaitForSeconds(GetFloatFromFile("tms02502"));
        WriteText("lsb293x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02504"));
        WriteText("lsb294x1");
        yield return new WaitUntil(() => isMainPlaying());
        // Back to the COMP712 loop key after the three COMP729B steps.
        PlayLoopedAudio("COMP712");
        Show1Button("psa573", "S4204");
    }

    private IEnumerator S4204() {
        PlayAudio("COMP733");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02506"));
        WriteText("lsb295x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02507"));
        WriteText("lsb295x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02508"));
        WriteText("lsb296x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02510"));
        WriteText("lsb297x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02511"));
        WriteText("lsb297x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02512"));
        WriteText("lsb298x1");
        // This timing key carries a letter suffix and is passed to GetFloatFromFile as an ordinary
        // string, so it is looked up under exactly this spelling.
        yield return new WaitForSeconds(GetFloatFromFile("tms02512B"));
        WriteText("lsb298x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa574", "S4205");
    }

    private IEnumerator S4205() {
        PlayAudio("COMP734");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02513"));
        WriteText("lsb300x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02514"));
        WriteText("lsb300x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02515"));
        WriteText("lsb301x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02516"));
        WriteText("lsb301x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02518"));
        WriteText("lsb302");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa575", "S4206");
    }

    /// <summary>
    /// Step with no audio or text, made of a fixed 1.5-second pause that is not read through
    /// GetFloatFromFile, followed by a single button leading to S4207. No audio call is made here,
    /// so the looped clip from the previous step is left as it was.
    /// </summary>
    private IEnumerator S4206() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa576", "S4207");
    }
    /// <summary>
    /// Same fixed 1.5-second pause and single button, leading on to S4208 where clip playback
    /// resumes.
    /// </summary>
    private IEnumerator S4207() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa577", "S4208");
    }
    /// <summary>
    /// First step after the two pauses. It follows the usual pattern of a one-shot clip,
    /// DelayedStopLoop, three timed texts, the isMainPlaying wait and the COMP712 loop.
    /// </summary>
    private IEnumerator S4208() {
        PlayAudio("COMP735");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02519"));
        WriteText("lsb303");
        yield return new WaitForSeconds(GetFloatFromFile("tms02520"));
        WriteText("lsb304x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02521"));
        WriteText("lsb304x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa578", "S4209");
    }

    private IEnumerator S4209() {
        PlayAudio("COMP736");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02522"));
        WriteText("lsb305x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02523"));
        WriteText("lsb305x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02524"));
        WriteText("lsb305x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02525"));
        WriteText("lsb305x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa579", "S4210");
    }

    private IEnumerator S4210() {
        PlayAudio("COMP737");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02526"));
        WriteText("lsb306x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02527"));
        WriteText("lsb306x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa580", "S4211");
    }

    private IEnumerator S4211() {
        PlayAudio("COMP738");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02528"));
        WriteText("lsb307x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02529"));
        WriteText("lsb307x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02530"));
        WriteText("lsb307x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02531"));
        WriteText("lsb307x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02532"));
        WriteText("lsb307x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa581", "S4212");
    }

    private IEnumerator S4212() {
        PlayAudio("COMP739");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02533"));
        WriteText("lsb308");
        yield return new WaitForSeconds(GetFloatFromFile("tms02534"));
        WriteText("lsb309x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02535"));
        WriteText("lsb309x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02536"));
        WriteText("lsb309x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02537"));
        WriteText("lsb310x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02538"));
        WriteText("lsb310x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa582", "S4213");
    }

    private IEnumerator S4213() {
        PlayAudio("COMP740");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02539"));
        WriteText("lsb311x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02540"));
        WriteText("lsb311x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02541"));
        WriteText("lsb312x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02542"));
        WriteText("lsb312x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02543"));
        WriteText("lsb312x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa583", "S4214");
    }

    private IEnumerator S4214() {
        PlayAudio("COMP741");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02544"));
        WriteText("lsb313x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02545"));
        WriteText("lsb313x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa584", "S4215");
    }

    private IEnumerator S4215() {
        PlayAudio("COMP742");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02546"));
        WriteText("lsb314");
        yield return new WaitForSeconds(GetFloatFromFile("tms02547"));
        WriteText("lsb315x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02548"));
        WriteText("lsb315x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02549"));
        WriteText("lsb316x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02550"));
        WriteText("lsb316x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa585", "S4216");
    }

    private IEnumerator S4216() {
        PlayAudio("COMP743");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02551"));
        WriteText("lsb317x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02552"));
        WriteText("lsb317x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02553"));
        WriteText("lsb317x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02554"));
        WriteText("lsb318");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        // Second branch point. S4217 and S4218 both end by writing the same three text keys and
        // calling Show1Button with psa588 and S4219, so the two paths rejoin there.
        Show2Buttons("psa586A", "S4217", "psa586B", "S4218");
    }

    /// <summary>
    /// Longer branch. It plays COMP744 with lsb319, waits for isMainPlaying, then runs the same
    /// COMP745 sequence that S4218 starts with. DelayedStopLoop is started only once, before the
    /// first clip, and not again before COMP745.
    /// </summary>
    private IEnumerator S4217() {
        PlayAudio("COMP744");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02555"));
        WriteText("lsb319");
        yield return new WaitUntil(() => isMainPlaying());
        // No PlayLoopedAudio call comes between the two clips. The COMP712 loop is started only
        // after the second isMainPlaying wait below.
        PlayAudio("COMP745");
        yield return new WaitForSeconds(GetFloatFromFile("tms02556"));
        WriteText("lsb320x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02557"));
        WriteText("lsb320x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02558"));
        WriteText("lsb321x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa588", "S4219");
    }

    /// <summary>
    /// Shorter branch that begins directly with COMP745 and the timing keys tms02556 to tms02558. A
    /// change to these delays or text keys here leaves the copy in S4217 as it is, so the two paths
    /// would then differ.
    /// </summary>
    private IEnumerator S4218() {
        PlayAudio("COMP745");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02556"));
        WriteText("lsb320x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02557"));
        WriteText("lsb320x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02558"));
        WriteText("lsb321x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa588", "S4219");
    }

    private IEnumerator S4219() {
        PlayAudio("COMP746");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02560"));
        WriteText("lsb322");
        yield return new WaitForSeconds(GetFloatFromFile("tms02561"));
        WriteText("lsb323x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02562"));
        WriteText("lsb323x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa589", "S4220");
    }

    private IEnumerator S4220() {
        PlayAudio("COMP747");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02563"));
        WriteText("lsb324x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02564"));
        WriteText("lsb324x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02565"));
        WriteText("lsb324x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02566"));
        WriteText("lsb325x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02567"));
        WriteText("lsb325x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02568"));
        WriteText("lsb325x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02569"));
        WriteText("lsb325x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa590", "S4221");
    }

    /// <summary>
    /// Longest step in this file. It has fourteen consecutive timing keys, tms02570 to tms02583,
    /// each followed by one text, so the total time before the isMainPlaying wait is their sum.
    /// </summary>
    private IEnumerator S4221() {
        PlayAudio("COMP748");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02570"));
        WriteText("lsb326x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02571"));
        WriteText("lsb326x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02572"));
        WriteText("lsb326x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02573"));
        WriteText("lsb327x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02574"));
        WriteText("lsb327x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02575"));
        WriteText("lsb328");
        yield return new WaitForSeconds(GetFloatFromFile("tms02576"));
        WriteText("lsb329x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02577"));
        WriteText("lsb329x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02578"));
        WriteText("lsb329x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02579"));
        WriteText("lsb330");
        yield return new WaitForSeconds(GetFloatFromFile("tms02580"));
        WriteText("lsb331x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02581"));
        WriteText("lsb331x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02582"));
        WriteText("lsb332x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02583"));
        WriteText("lsb332x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        // Both buttons name S4222, so whichever label is chosen the chain continues the same way.
        // Unlike S4198 and S4199, nothing records which one was pressed.
        Show2Buttons("psa591A", "S4222", "psa591B", "S4222");
    }

    private IEnumerator S4222() {
        PlayAudio("COMP749");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02584"));
        WriteText("lsb333x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02585"));
        WriteText("lsb333x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa592", "S4223");
    }

    /// <summary>
    /// From this step through S4228 the looped clip key is COMP751 instead of COMP712.
    /// </summary>
    private IEnumerator S4223() {
        PlayAudio("COMP750");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02586"));
        WriteText("lsb334x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02587"));
        WriteText("lsb334x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa593", "S4224");
    }

    private IEnumerator S4224() {
        PlayAudio("COMP752");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02588"));
        WriteText("lsb335x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02589"));
        WriteText("lsb335x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa594", "S4225");
    }

    private IEnumerator S4225() {
        PlayAudio("COMP753");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02590"));
        WriteText("lsb336x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02591"));
        WriteText("lsb336x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02592"));
        WriteText("lsb337");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa595", "S4226");
    }

    private IEnumerator S4226() {
        PlayAudio("COMP754");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02593"));
        WriteText("lsb338x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02594"));
        WriteText("lsb338x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa596", "S4227");
    }

    private IEnumerator S4227() {
        PlayAudio("COMP755");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02595"));
        WriteText("lsb339x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02596"));
        WriteText("lsb339x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02597"));
        WriteText("lsb340");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa597", "S4228");
    }

    private IEnumerator S4228() {
        PlayAudio("COMP756");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02598"));
        WriteText("lsb341x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02599"));
        WriteText("lsb341x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02600"));
        WriteText("lsb341x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02601"));
        WriteText("lsb342");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP751");
        Show1Button("psa598", "S4229");
    }

    /// <summary>
    /// A fixed 1.5-second pause, then two buttons that both name S4230, so the choice does not
    /// change what follows.
    /// </summary>
    private IEnumerator S4229() {
        yield return new WaitForSeconds(1.5f);
        Show2Buttons("psa598A", "S4230", "psa598B", "S4230");
    }

    /// <summary>
    /// Last step here. Besides DelayedStopLoop it also starts DelayedStopBG, and both are launched
    /// as independent coroutines before the first wait, so they run while the texts appear.
    /// </summary>
    private IEnumerator S4230() {
        PlayAudio("COMP757");
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02602"));
        WriteText("lsb343x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02603"));
        WriteText("lsb343x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02604"));
        WriteText("lsb343x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02605"));
        WriteText("lsb344x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02606"));
        WriteText("lsb344x2");
        yield return new WaitUntil(() => isMainPlaying());
        // After the isMainPlaying wait, the background clip key DESERTBG03 is set before the
        // COMP751B loop starts. The single button then hands on to S4231.
        PlayBGAudio("DESERTBG03");
        PlayLoopedAudio("COMP751B");
        Show1Button("psa599", "S4231");
    }

}
