/*
 * Runs one stretch of a scripted scene as a chain of Unity coroutines on the SoundManager partial
 * class, where most steps play a voiced clip, reveal text lines one at a time, then hand control
 * to the player. Within a step each delay is read from a GetFloatFromFile key just before its
 * wait, and each WriteText runs only after that wait ends, so the times at which lines appear add
 * up from the step's start. Most steps then wait until isMainPlaying() returns true, start a
 * looped clip and show one to three buttons whose second argument names the next step. Every
 * multi-button choice here names the same next step for all options, so the branch changes only
 * which label was picked. A few steps instead save and call DisconnectPush, or start the next
 * coroutine directly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{
    /*
    AUDIO PREFIXES
    COMP - Character Audio
    WINDLOOP - Background window ambience
    */

    //DIALOGUE
    IEnumerator S4026() // Start of Christmas Festival
    {
        // Starts the step's clip before the first wait, so the clip and the text timings below are
        // measured from the same moment.
        PlayAudio("COMP554");

        // Started by name, DelayedStopLoop runs alongside this coroutine and is not waited on, so
        // the text timing below carries on while it runs; a coroutine started by string can later
        // be stopped by StopCoroutine with the same name.
        StartCoroutine("DelayedStopLoop");
        // Delays are relative, not absolute: if tms01888 holds 2.0 and tms01889 holds 1.5, lsa926
        // appears 2.0 s after the step begins and lsa927x1 at 3.5 s. WaitForSeconds counts scaled
        // game time, so a Time.timeScale of 0 holds the text where it is.
        yield return new WaitForSeconds(GetFloatFromFile("tms01888"));

        //Next line
        WriteText("lsa926");

        yield return new WaitForSeconds(GetFloatFromFile("tms01889"));

        //Next line
        WriteText("lsa927x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01890"));

        //Next line
        WriteText("lsa927x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01891"));

        //Next line
        WriteText("lsa927x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01892"));

        //Next line
        WriteText("lsa928");

        yield return new WaitForSeconds(GetFloatFromFile("tms01893"));

        //Next line
        WriteText("lsa929x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01894"));

        //Next line
        WriteText("lsa929x2");

        // Holds the step after its last line; Unity re-checks this lambda once per frame until
        // isMainPlaying() returns true, and only then does the code below run.
        yield return new WaitUntil(() => isMainPlaying());

        // The looped clip starts only after that wait, and the button comes after it, so the
        // player cannot move on before the loop has been started.
        PlayLoopedAudio("COMP530C");

        // Ends the step with a single button whose target string "S4027" matches the name of the
        // next coroutine in this file; the coroutine itself finishes here.
        Show1Button("psa427", "S4027");
    }

    /// <summary>
    /// Same shape as S4026: clip, DelayedStopLoop, seven timed lines from tms01895 to tms01901, the
    /// isMainPlaying wait, then the same COMP530C loop before a single button to S4028.
    /// </summary>
    IEnumerator S4027() // Reply 1:METHAN: HELLO
    {
        PlayAudio("COMP555");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01895"));

        //Next line
        WriteText("lsa930x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01896"));

        //Next line
        WriteText("lsa930x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01897"));

        //Next line
        WriteText("lsa930x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01898"));

        //Next line
        WriteText("lsa931x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01899"));

        //Next line
        WriteText("lsa931x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01900"));

        //Next line
        WriteText("lsa931x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01901"));

        //Next line
        WriteText("lsa931x4");

        // Without this wait, COMP530C would start and the button would show as soon as lsa931x4 is
        // written, whatever isMainPlaying() reports.
        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530C");

        Show1Button("psa428", "S4028");
    }

    /// <summary>
    /// Six timed lines; from this step through S4031 the loop played before the buttons changes
    /// from COMP530C to COMP530D.
    /// </summary>
    IEnumerator S4028() // He has cast a spell on you
    {
        PlayAudio("COMP556");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01902"));

        //Next line
        WriteText("lsa932x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01903"));

        //Next line
        WriteText("lsa933x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01904"));

        //Next line
        WriteText("lsa933x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01905"));

        //Next line
        WriteText("lsa934");
        
        // Waits on tms01906 before lsa935, exactly like the waits around it that carry a Next line
        // comment.
        yield return new WaitForSeconds(GetFloatFromFile("tms01906"));

        WriteText("lsa935");

        yield return new WaitForSeconds(GetFloatFromFile("tms01907"));

        //Next line
        WriteText("lsa937");

        yield return new WaitUntil(() => isMainPlaying());

        // The loop now switches to COMP530D, and the following steps keep this clip until S4031.
        PlayLoopedAudio("COMP530D");

        Show1Button("psa429", "S4029");
    }

    /// <summary>
    /// Four timed lines, then the first choice in this file.
    /// </summary>
    IEnumerator S4029() // why?
    {
        PlayAudio("COMP557");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01908"));

        //Next line
        WriteText("lsa938x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01909"));

        //Next line
        WriteText("lsa938x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01910"));

        //Next line
        WriteText("lsa939x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01911"));

        //Next line
        WriteText("lsa939x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530D");

        // Two labels, psa430A and psa430B, but both name S4030, so either answer runs the same
        // next step.
        Show2Buttons("psa430A", "S4030", "psa430B", "S4030");
    }

    /// <summary>
    /// The longest timed run so far: twelve lines keyed tms01912 to tms01923, so the time to the
    /// isMainPlaying wait is the sum of those twelve values.
    /// </summary>
    IEnumerator S4030() // Reply 1:It's a Spell:Reply 2:I have (REMINISCE!)
    {
        PlayAudio("COMP558");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01912"));

        //Next line
        WriteText("lsa940");

        yield return new WaitForSeconds(GetFloatFromFile("tms01913"));

        //Next line
        WriteText("lsa942");

        yield return new WaitForSeconds(GetFloatFromFile("tms01914"));

        //Next line
        WriteText("lsa943");

        yield return new WaitForSeconds(GetFloatFromFile("tms01915"));

        //Next line
        WriteText("lsa944");

        yield return new WaitForSeconds(GetFloatFromFile("tms01916"));

        //Next line
        WriteText("lsa945");

        yield return new WaitForSeconds(GetFloatFromFile("tms01917"));

        //Next line
        WriteText("lsa946");

        // This wait and the lines before and after it follow the same one-delay-per-line order;
        // moving a WriteText above its wait would show that line early and shift every later line
        // by the same amount.
        yield return new WaitForSeconds(GetFloatFromFile("tms01918"));

        WriteText("lsa948x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01919"));

        //Next line
        WriteText("lsa948x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01920"));

        //Next line
        WriteText("lsa949");

        yield return new WaitForSeconds(GetFloatFromFile("tms01921"));

        //Next line
        WriteText("lsa950x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01922"));

        //Next line
        WriteText("lsa950x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01923"));

        //Next line
        WriteText("lsa950x3");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530D");

        Show1Button("psa431", "S4031");
    }

    /// <summary>
    /// Seven timed lines, then the step ends without any button, unlike the steps before it.
    /// </summary>
    IEnumerator S4031() // For five hundred years
    {
        PlayAudio("COMP559");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01924"));

        //Next line
        WriteText("lsa951x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01925"));

        //Next line
        WriteText("lsa951x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01926"));

        //Next line
        WriteText("lsa951x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01927"));

        //Next line
        WriteText("lsa952");

        yield return new WaitForSeconds(GetFloatFromFile("tms01928"));

        //Next line
        WriteText("lsa953x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01929"));

        //Next line
        WriteText("lsa953x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01930"));

        //Next line
        WriteText("lsa954");

        // The loop is still started here even though no button follows.
        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530D");

        // Saves under "S4032", the name of the next coroutine, which itself saves the same string
        // on entry.
        SaveGame("S4032");

        // Passes 10440 as given; this step shows no button, so nothing in this coroutine continues
        // the chain after this call.
        DisconnectPush(10440);
    }

    /// <summary>
    /// Opens a new segment: it saves, changes the background ambience and plays a clip, but unlike
    /// most steps it does not start DelayedStopLoop.
    /// </summary>
    IEnumerator S4032() // Where is METHAN?
    {
        // Saving on entry records "S4032" however this step is reached, and it happens before any
        // wait.
        SaveGame("S4032");

        PlayAudio("COMP560");
        // Switches the background to WINDLOOP04; the steps up to S4041 leave it unchanged.
        PlayBGAudio("WINDLOOP04");
        yield return new WaitForSeconds(GetFloatFromFile("tms01931"));

        //Next line
        WriteText("lsa955");

        yield return new WaitUntil(() => isMainPlaying());

        // COMP561 becomes the loop from here through S4038.
        PlayLoopedAudio("COMP561");

        Show1Button("psa432", "S4033");
    }

    /// <summary>
    /// One timed line, then a single button to S4034.
    /// </summary>
    IEnumerator S4033() // Why can't I reach?
    {
        PlayAudio("COMP562");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01932"));

        //Next line
        WriteText("lsa956");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP561");

        Show1Button("psa433", "S4034");
    }

    /// <summary>
    /// Two timed lines before the COMP561 loop and a button to S4035.
    /// </summary>
    IEnumerator S4034() // It is forbidden to enter
    {
        PlayAudio("COMP563");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01933"));

        //Next line
        WriteText("lsa957");

        yield return new WaitForSeconds(GetFloatFromFile("tms01934"));

        //Next line
        WriteText("lsa958");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP561");

        Show1Button("psa434", "S4035");
    }

    /// <summary>
    /// Plays no audio and writes no text; the delay is a literal, so it cannot be retimed through
    /// GetFloatFromFile, and it counts scaled game time like the other waits.
    /// </summary>
    IEnumerator S4035() //Wait 1.5 seconds
    {
        yield return new WaitForSeconds(1.5f);

        // The button only appears once the 1.5 s has passed, then hands on to S4036.
        Show1Button("psa435", "S4036");
    }

    /// <summary>
    /// Four timed lines, then a two-way choice.
    /// </summary>
    IEnumerator S4036() //His secret garden
    {
        PlayAudio("COMP564");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01935"));

        //Next line
        WriteText("lsa959x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01936"));

        //Next line
        WriteText("lsa959x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01937"));

        //Next line
        WriteText("lsa959x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01938"));

        //Next line
        WriteText("lsa960x1");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP561");

        // Both buttons lead to S4037.
        Show2Buttons("psa436A", "S4037", "psa436B", "S4037");
    }

    /// <summary>
    /// Fourteen timed lines, keyed from tms01940 to tms01955; the keys are taken as they stand,
    /// each paired with the WriteText that follows its wait.
    /// </summary>
    IEnumerator S4037() //you're funny:I can't speak:having fun
    {
        PlayAudio("COMP565");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01940"));

        //Next line
        WriteText("lsa961x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01941"));

        //Next line
        WriteText("lsa961x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01942"));

        //Next line
        WriteText("lsa962x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01944"));

        //Next line
        WriteText("lsa963x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01945"));

        //Next line
        WriteText("lsa963x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01946"));

        //Next line
        WriteText("lsa963x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01947"));

        //Next line
        WriteText("lsa964x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01949"));

        //Next line
        WriteText("lsa965x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01950"));

        //Next line
        WriteText("lsa965x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01951"));

        //Next line
        WriteText("lsa965x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01952"));

        //Next line
        WriteText("lsa966x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01953"));

        //Next line
        WriteText("lsa966x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01954"));

        //Next line
        WriteText("lsa966x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01955"));

        //Next line
        WriteText("lsa966x4");

        // Only after all fourteen lines and this wait does the COMP561 loop start and the single
        // button to S4038 appear.
        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP561");

        Show1Button("psa438", "S4038");
    }

    /// <summary>
    /// Four timed lines and the last step to use the COMP561 loop.
    /// </summary>
    IEnumerator S4038() //This is my chapel. point
    {
        PlayAudio("COMP566");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01956"));

        //Next line
        WriteText("lsa967");

        yield return new WaitForSeconds(GetFloatFromFile("tms01957"));

        //Next line
        WriteText("lsa968x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01958"));

        //Next line
        WriteText("lsa968x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01959"));

        //Next line
        WriteText("lsa968x3");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP561");

        // Both choices name S4039.
        Show2Buttons("psa439A", "S4039", "psa439B", "S4039");
    }

    /// <summary>
    /// Twelve timed lines, and a new loop clip, COMP568.
    /// </summary>
    IEnumerator S4039() //King Of Germonia:Underwater Oath
    {
        PlayAudio("COMP567");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01960"));

        //Next line
        WriteText("lsa969");

        yield return new WaitForSeconds(GetFloatFromFile("tms01961"));

        //Next line
        WriteText("lsa970");

        yield return new WaitForSeconds(GetFloatFromFile("tms01962"));

        //Next line
        WriteText("lsa972x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01963"));

        //Next line
        WriteText("lsa972x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01964"));

        //Next line
        WriteText("lsa973x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01965"));

        //Next line
        WriteText("lsa973x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01966"));

        //Next line
        WriteText("lsa973x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01967"));

        //Next line
        WriteText("lsa973x4");

        yield return new WaitForSeconds(GetFloatFromFile("tms01968"));

        //Next line
        WriteText("lsa974x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01970"));

        //Next line
        WriteText("lsa974x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01971"));

        //Next line
        WriteText("lsa975x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01972"));

        //Next line
        WriteText("lsa975x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01973"));

        //Next line
        WriteText("lsa975x3");

        yield return new WaitUntil(() => isMainPlaying());

        // COMP568 is used only by this step; S4040 moves on to COMP568B.
        PlayLoopedAudio("COMP568");

        // Two labels, one target: S4040.
        Show2Buttons("psa441A", "S4040", "psa441B", "S4040");

    }

    /// <summary>
    /// Seven timed lines, then the only three-button choice in this file.
    /// </summary>
    IEnumerator S4040() //We all have condition
    {
        PlayAudio("COMP569");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01974"));

        //Next line
        WriteText("lsa976x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01975"));

        //Next line
        WriteText("lsa976x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01976"));

        //Next line
        WriteText("lsa977");

        yield return new WaitForSeconds(GetFloatFromFile("tms01977"));

        //Next line
        WriteText("lsa978x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01978"));

        //Next line
        WriteText("lsa978x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01979"));

        //Next line
        WriteText("lsa979x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01980"));

        //Next line
        WriteText("lsa979x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP568B");

        // All three buttons name S4041, so the three labels converge on one step.
        Show3Buttons("psa442A", "S4041", "psa442B", "S4041", "psa442C", "S4041");
    }

    /// <summary>
    /// Eight timed lines; this step shows no buttons and starts no loop.
    /// </summary>
    IEnumerator S4041() //Choice: ANSWER LIKE THIS:What is the king of Germonia's condition?
    {
        PlayAudio("COMP569B");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01981"));

        //Next line
        WriteText("lsa979Bx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01982"));

        //Next line
        WriteText("lsa979Bx2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01983"));

        //Next line
        WriteText("lsa979Bx3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01984"));

        //Next line
        WriteText("lsa979Cx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01985"));

        //Next line
        WriteText("lsa979Cx2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01986"));

        //Next line
        WriteText("lsa979Cx3");

        yield return new WaitForSeconds(GetFloatFromFile("tms01987"));

        //Next line
        WriteText("lsa979Dx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01988"));

        //Next line
        WriteText("lsa979Dx2");

        // The handoff below waits for isMainPlaying() just as a button would.
        yield return new WaitUntil(() => isMainPlaying());

        // Starts S4070 by name right away, so the scene continues with no player input; this
        // coroutine ends here and S4070 runs as a separate coroutine.
        StartCoroutine("S4070");
    }

    /// <summary>
    /// Begins another segment: saves under its own name, switches the background to WINDLOOP03 and
    /// uses the COMP530 loop through S4052.
    /// </summary>
    IEnumerator S4042() //Is this cordyceps
    {
        // SaveGame comes before any audio or wait, so the save is made on the first frame of this
        // step.
        SaveGame("S4042");
        PlayAudio("COMP570");
        // Changes the background loop, which S4032 had set to WINDLOOP04.
        PlayBGAudio("WINDLOOP03");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01989"));

        //Next line
        WriteText("lsa980x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01990"));

        //Next line
        WriteText("lsa980x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01991"));

        //Next line
        WriteText("lsa980B");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        // A single button to S4043.
        Show1Button("psa442D", "S4043");
    }

    /// <summary>
    /// Same shape as S4035: a fixed 1.5 s wait with no audio or text, then a button to S4044.
    /// </summary>
    IEnumerator S4043() //Wait 1.5 seconds
    {
        yield return new WaitForSeconds(1.5f);

        Show1Button("psa443", "S4044");
    }

    /// <summary>
    /// Two timed lines, then the COMP530 loop and a button to S4045.
    /// </summary>
    IEnumerator S4044() //Underwater cave opens?
    {
        PlayAudio("COMP571");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01992"));

        //Next line
        WriteText("lsa981x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01993"));

        //Next line
        WriteText("lsa981x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa444", "S4045");
    }

    /// <summary>
    /// Five timed lines; a single button to S4046.
    /// </summary>
    IEnumerator S4045() //Seal will disappear
    {
        PlayAudio("COMP572");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01994"));

        //Next line
        WriteText("lsa982x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01995"));

        //Next line
        WriteText("lsa982x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms01996"));

        //Next line
        WriteText("lsa983x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms01998"));

        //Next line
        WriteText("lsa984");

        yield return new WaitForSeconds(GetFloatFromFile("tms01999"));

        //Next line
        WriteText("lsa985");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa445", "S4046");
    }

    /// <summary>
    /// A single timed line, then a two-way choice.
    /// </summary>
    IEnumerator S4046() //Most of precious artwork has stolen
    {
        PlayAudio("COMP573");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02000"));

        //Next line
        WriteText("lsa986");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        // Both buttons name S4047.
        Show2Buttons("psa446A", "S4047", "psa446B", "S4047");
    }

    /// <summary>
    /// Three timed lines, then a single button to S4048.
    /// </summary>
    IEnumerator S4047() //:/Stole:what did you find
    {
        PlayAudio("COMP574");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02001"));

        //Next line
        WriteText("lsa987");

        yield return new WaitForSeconds(GetFloatFromFile("tms02002"));

        //Next line
        WriteText("lsa988x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02003"));

        //Next line
        WriteText("lsa988x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa447", "S4048");
    }

    /// <summary>
    /// Three timed lines; same end sequence of wait, COMP530 loop and single button.
    /// </summary>
    IEnumerator S4048() //your men
    {
        PlayAudio("COMP575");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02004"));

        //Next line
        WriteText("lsa989");

        yield return new WaitForSeconds(GetFloatFromFile("tms02005"));

        //Next line
        WriteText("lsa990x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02006"));

        //Next line
        WriteText("lsa990x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa448", "S4049");
    }

    /// <summary>
    /// Three timed lines leading to S4050.
    /// </summary>
    IEnumerator S4049() //cordyceps
    {
        PlayAudio("COMP576");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02007"));

        //Next line
        WriteText("lsa991x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02009"));

        //Next line
        WriteText("lsa992x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02010"));

        //Next line
        WriteText("lsa992x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa449", "S4050");
    }

    /// <summary>
    /// Four timed lines leading to S4051.
    /// </summary>
    IEnumerator S4050() //Hot spring tree
    {
        PlayAudio("COMP577");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02011"));

        //Next line
        WriteText("lsa993x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02012"));

        //Next line
        WriteText("lsa993x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02013"));

        //Next line
        WriteText("lsa993x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms02014"));

        //Next line
        WriteText("lsa993x4");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa450", "S4051");
    }

    /// <summary>
    /// Four timed lines leading to S4052.
    /// </summary>
    IEnumerator S4051() //Out was in earth
    {
        PlayAudio("COMP578");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02015"));

        //Next line
        WriteText("lsa994x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02016"));

        //Next line
        WriteText("lsa994x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02017"));

        //Next line
        WriteText("lsa994x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms02018"));

        //Next line
        WriteText("lsa994x4");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa451", "S4052");
    }

    /// <summary>
    /// Three timed lines and the last step to use the COMP530 loop.
    /// </summary>
    IEnumerator S4052() //it will swarm
    {
        PlayAudio("COMP579");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02019"));

        //Next line
        WriteText("lsa995x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02020"));

        //Next line
        WriteText("lsa995x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02021"));

        //Next line
        WriteText("lsa995x3");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP530");

        Show1Button("psa452", "S4053");
    }

    /// <summary>
    /// Seven timed lines; the loop changes to COMP581 for this step and the two after it.
    /// </summary>
    IEnumerator S4053() //experimental garden
    {
        PlayAudio("COMP580");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02023"));

        //Next line
        WriteText("lsa996x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02024"));

        //Next line
        WriteText("lsa996x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02025"));

        //Next line
        WriteText("lsa998");

        yield return new WaitForSeconds(GetFloatFromFile("tms02026"));

        //Next line
        WriteText("lsa999");

        yield return new WaitForSeconds(GetFloatFromFile("tms02027"));

        //Next line
        WriteText("lsb001x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02028"));

        //Next line
        WriteText("lsb001x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02029"));

        //Next line
        WriteText("lsb001x3");

        yield return new WaitUntil(() => isMainPlaying());

        // COMP581 replaces COMP530 as the loop played while the button waits.
        PlayLoopedAudio("COMP581");

        Show1Button("psa453", "S4054");
    }

    /// <summary>
    /// Four timed lines, then a two-way choice.
    /// </summary>
    IEnumerator S4054() //Guide cordyceps
    {
        PlayAudio("COMP582");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02030"));

        //Next line
        WriteText("lsb002");

        yield return new WaitForSeconds(GetFloatFromFile("tms02031"));

        //Next line
        WriteText("lsb003x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02032"));

        //Next line
        WriteText("lsb003x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02033"));

        //Next line
        WriteText("lsb003x3");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP581");

        // Both buttons name S4055.
        Show2Buttons("psa454A", "S4055", "psa454B", "S4055");
    }

    /// <summary>
    /// Three timed lines and the last step with the COMP581 loop.
    /// </summary>
    IEnumerator S4055() //Guide again:What can i do
    {
        PlayAudio("COMP583");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02034"));

        //Next line
        WriteText("lsb004x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02035"));

        //Next line
        WriteText("lsb004x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02036"));

        //Next line
        WriteText("lsb004x3");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP581");

        Show1Button("psa455", "S4056");
    }

    /// <summary>
    /// Seven timed lines, keyed tms02037 to tms02043; the loop changes to COMP586, which S4057 to
    /// S4059 keep.
    /// </summary>
    IEnumerator S4056() //Guide again cont.
    {
        PlayAudio("COMP585");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02037"));

        //Next line
        WriteText("lsb006x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02038"));

        //Next line
        WriteText("lsb006x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02039"));

        //Next line
        WriteText("lsb006x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms02040"));

        //Next line
        WriteText("lsb006x4");

        yield return new WaitForSeconds(GetFloatFromFile("tms02041"));

        //Next line
        WriteText("lsb006x5");

        yield return new WaitForSeconds(GetFloatFromFile("tms02042"));

        //Next line
        WriteText("lsb006x6");

        yield return new WaitForSeconds(GetFloatFromFile("tms02043"));

        //Next line
        WriteText("lsb006x7");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP586");

        // Both choices lead to S4057.
        Show2Buttons("psa456A", "S4057", "psa456B", "S4057");
    }

    /// <summary>
    /// Three timed lines, then a single button to S4058.
    /// </summary>
    IEnumerator S4057() //Drink...?
    {
        PlayAudio("COMP587");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02044"));

        //Next line
        WriteText("lsb007x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02045"));

        //Next line
        WriteText("lsb007x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02046"));

        //Next line
        WriteText("lsb008x1");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP586");

        Show1Button("psa457", "S4058");
    }

    /// <summary>
    /// Two timed lines, then a single button to S4059.
    /// </summary>
    IEnumerator S4058() //So guide can?
    {
        PlayAudio("COMP588");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02048"));

        //Next line
        WriteText("lsb009x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02049"));

        //Next line
        WriteText("lsb009x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP586");

        Show1Button("psa458", "S4059");
    }

    /// <summary>
    /// Seven timed lines, ending on the COMP586 loop.
    /// </summary>
    IEnumerator S4059() //Guide again cont.
    {
        PlayAudio("COMP589");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02050"));

        //Next line
        WriteText("lsb010x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02051"));

        //Next line
        WriteText("lsb010x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms02052"));

        //Next line
        WriteText("lsb010x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms02053"));

        //Next line
        WriteText("lsb010x4");

        yield return new WaitForSeconds(GetFloatFromFile("tms02054"));

        //Next line
        WriteText("lsb010x5");

        yield return new WaitForSeconds(GetFloatFromFile("tms02055"));

        //Next line
        WriteText("lsb011x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms02056"));

        //Next line
        WriteText("lsb011x2");

        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP586");

        // The chain in this file ends by naming "S4060" as the next step.
        Show1Button("psa459", "S4060");
    }
}
