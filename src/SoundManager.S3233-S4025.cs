/*
 * Runs one stretch of a branching, timed story as a chain of Unity coroutines on this
 * MonoBehaviour. Most steps work the same way: start a one-shot clip, launch DelayedStopLoop, show
 * text keys one at a time after gaps read through GetFloatFromFile, wait until isMainPlaying
 * returns true, restart a looping clip, then pass button labels and the name of the next coroutine
 * to Show1Button or Show2Buttons. Steps are linked only by string names, so each name given to
 * StartCoroutine or to the button helpers must match a method here exactly. A puzzle loop begins
 * at S3239, and S3249 holds the story until a wall-clock time before starting S4000 or S4042.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{
    // S3233
    private IEnumerator S3233()
    {
        // The one-shot clip starts before DelayedStopLoop is launched. The string overload of
        // StartCoroutine looks the method up by name at run time, so renaming DelayedStopLoop
        // breaks this call without any compile error.
        PlayAudio("COMP519");
        StartCoroutine("DelayedStopLoop");
        // Each gap counts from the previous text line, not from the start of the clip, so the
        // times add up. For example, if tms01745 is 2 and tms01746 is 3, lsa847x2 appears 5
        // seconds in. WaitForSeconds uses scaled time, so a time scale of 0 holds the chain here.
        yield return new WaitForSeconds(GetFloatFromFile("tms01745"));
        WriteText("lsa847x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01746"));
        WriteText("lsa847x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01747"));
        WriteText("lsa848x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01748"));
        WriteText("lsa848x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01749"));
        WriteText("lsa849");
        yield return new WaitForSeconds(GetFloatFromFile("tms01750"));
        WriteText("lsa850");
        // WaitUntil checks the lambda once per frame. The loop clip and the button both wait on
        // isMainPlaying, so if it never returns true the step stays stuck with no button shown.
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        // The second argument matches the name of the next coroutine, S3234. Because it is a plain
        // string, the compiler does not catch a typo in it.
        Show1Button("psa389", "S3234");
    }

    // S3234
    private IEnumerator S3234()
    {
        // A shorter step with two text lines; the same COMP515 loop clip returns before the
        // button, as in S3233.
        PlayAudio("COMP520");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01751"));
        WriteText("lsa851x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01752"));
        WriteText("lsa851x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        Show1Button("psa390", "S3235");
    }

    // S3235
    private IEnumerator S3235()
    {
        // Steps like this play no clip and show no text; they only pause a fixed 1.5 seconds
        // before offering the next button.
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa391", "S3236");
    }

    // S3236
    private IEnumerator S3236()
    {
        // Nine text keys appear here, each after its own gap. The loop clip cannot restart until
        // at least the sum of tms01754 through tms01762 has passed and isMainPlaying is true.
        PlayAudio("COMP521");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01754"));
        WriteText("lsa852x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01755"));
        WriteText("lsa852x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01756"));
        WriteText("lsa853x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01757"));
        WriteText("lsa853x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01758"));
        WriteText("lsa853x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01759"));
        WriteText("lsa854x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01760"));
        WriteText("lsa854x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01761"));
        WriteText("lsa855x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01762"));
        WriteText("lsa855x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        Show1Button("psa392", "S3237");
    }

    // S3237
    private IEnumerator S3237()
    {
        // This step saves under its own name before anything plays. It then switches the
        // background loop to WINDLOOP02, and later steps keep that background until another
        // PlayBGAudio call.
        SaveGame("S3237");
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP522");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01763"));
        WriteText("lsa856x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01764"));
        WriteText("lsa856x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01765"));
        WriteText("lsa857");
        yield return new WaitForSeconds(GetFloatFromFile("tms01766"));
        WriteText("lsa858x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01767"));
        WriteText("lsa858x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01768"));
        WriteText("lsa858x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01769"));
        WriteText("lsa858x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01770"));
        WriteText("lsa859x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01772"));
        WriteText("lsa860x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01773"));
        WriteText("lsa860x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        Show1Button("psa393", "S3238");
    }

    // S3238
    private IEnumerator S3238()
    {
        PlayAudio("COMP523");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01774"));
        WriteText("lsa861x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01775"));
        WriteText("lsa861x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01776"));
        WriteText("lsa861x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        // No button here: once the loop clip is back, S3239 starts directly by name, so the puzzle
        // panel opens without any player input.
        StartCoroutine("S3239");
    }

    private IEnumerator S3239()
    {
        // Start of a repeatable puzzle loop. It is reached from S3238 and again from S3243, so
        // everything here runs once per pass and must cope with being entered more than once.
        ShowNorthStarPanel();
        // PuzzleToSkip and isPlayingNorthStar are class fields that stay set while the panel is
        // up. In this chain, S3240 is the only place that resets both, so every exit from the
        // panel goes through S3240.
        PuzzleToSkip = "NorthStar";
        isPlayingNorthStar = true;
        // GetComponent runs on every frame of this wait. The wait ends only when Check returns
        // exactly 1; any other value keeps the coroutine here.
        yield return new WaitUntil(() => NorthStarPanel.GetComponent<NorthStarManager>().Check() == 1);
        // This event always sends hasSkipped as false, because this line is reached only after
        // Check has returned 1 in this coroutine.
        Analytics.CustomEvent("NorthStarSkipped", new Dictionary<string, object> { { "hasSkipped", false } });
        // A one-second pause separates the puzzle result from S3240, which then calls CloseTOTL.
        yield return new WaitForSeconds(1);
        StartCoroutine("S3240");
    }

    // S3240 
    private IEnumerator S3240()
    {
        // Sets PuzzleToSkip back to String.Empty and isPlayingNorthStar back to false, undoing
        // what S3239 set; CloseTOTL runs between the two resets.
        PuzzleToSkip = String.Empty;
        CloseTOTL();
        isPlayingNorthStar = false;
        yield return new WaitForSeconds(1.5f);
        // The two choices split the story. psa394A leads through S3241, S3242 and S3243 back into
        // S3239, while psa394B leads through S3244 and onward toward S3249.
        Show2Buttons("psa394A", "S3241", "psa394B", "S3244");
    }

    // S3241
    private IEnumerator S3241()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa395", "S3242");
    }

    // S3242
    private IEnumerator S3242()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa396", "S3243");
    }

    // S3243
    private IEnumerator S3243()
    {
        // Reached only from the psa394A branch. It shows ten text lines before marking the puzzle
        // solved and looping back.
        PlayAudio("COMP525");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01780"));
        WriteText("lsa864x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01781"));
        WriteText("lsa864x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01782"));
        WriteText("lsa864x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01783"));
        WriteText("lsa865x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01784"));
        WriteText("lsa865x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01785"));
        WriteText("lsa866x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01786"));
        WriteText("lsa866x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01787"));
        WriteText("lsa867");
        yield return new WaitForSeconds(GetFloatFromFile("tms01788"));
        WriteText("lsa868");
        yield return new WaitForSeconds(GetFloatFromFile("tms01789"));
        WriteText("lsa869");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP515");
        // The flag is stored as the string "true", the same form in which S3249 reads
        // CLOTHESCOVER. It is written before S3239 restarts, so it is already set during the next
        // pass. PlayerPrefs keeps it in memory until PlayerPrefs.Save or a normal quit writes it
        // to storage.
        PlayerPrefs.SetString("PUZZLE_SOLVED", "true");
        // Restarting S3239 makes the puzzle repeat. After this step the player faces the panel and
        // the S3240 choice again, and only psa394B leaves the loop.
        StartCoroutine("S3239");
    }

    // S3244
    private IEnumerator S3244()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa397", "S3245");
    }

    // S3245
    private IEnumerator S3245()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa398", "S3246");
    }

    // S3246
    private IEnumerator S3246()
    {
        // Saves under this step's own name and sets the WINDLOOP02 background again, the same one
        // S3237 started, before the clip plays.
        SaveGame("S3246");
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP526");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01790"));
        WriteText("lsa871x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01791"));
        WriteText("lsa871x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01792"));
        WriteText("lsa872x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01793"));
        WriteText("lsa872x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01794"));
        WriteText("lsa873");
        yield return new WaitForSeconds(GetFloatFromFile("tms01795"));
        WriteText("lsa875x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01796"));
        WriteText("lsa875x2");
        yield return new WaitUntil(() => isMainPlaying());
        // The loop clip changes to COMP515B here. The next two steps replace it with COMP527 and
        // COMP528 without playing a one-shot clip or starting DelayedStopLoop.
        PlayLoopedAudio("COMP515B");
        Show1Button("psa399", "S3247");
    }

    // S3247
    private IEnumerator S3247()
    {
        // This step does not wait on isMainPlaying. The loop starts at once, and the button
        // follows after a fixed 3 seconds.
        PlayLoopedAudio("COMP527");
        yield return new WaitForSeconds(3);
        Show1Button("psa400", "S3248");
    }

    // S3248
    private IEnumerator S3248()
    {
        // Works like S3247 but with COMP528: PlayLoopedAudio is called with no one-shot clip
        // before it.
        PlayLoopedAudio("COMP528");
        yield return new WaitForSeconds(3);
        Show1Button("psa401", "S3249");
    }

    // S3249
    private IEnumerator S3249()
    {
        // Branches on a stored PlayerPrefs string. Only the exact value "true" takes the S4000
        // path; any other value, or a key that was never set, takes the S4042 path.
        if (PlayerPrefs.GetString("CLOTHESCOVER") == "true")
        {
            // The cutoff is 11:00 local time today, and the check is inclusive, so at exactly
            // 11:00:00 the ten-hour branch is taken. For example, at 09:30 resumeTime becomes
            // 19:30 the same day, while at 14:00 the other branch waits until 05:48 the next day.
            if (DateTime.Now <= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0))
            {
                // The save names the target step before the long wait starts, so the stored name
                // is already S4000 while this coroutine waits.
                SaveGame("S4000");
                // 36000 is 10 × 3600, the number of seconds in the ten hours that resumeTime adds
                // on the next line. The other branch passes Push a DateTime instead.
                Push(36000);
                var resumeTime = DateTime.Now.AddHours(10);
                // The wait compares wall-clock DateTime.Now every frame, so the time scale has no
                // effect on it. The check is strict, so the next step starts on the first frame
                // after resumeTime. A coroutine stops if its GameObject is deactivated, so the
                // wait does not survive that.
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                StartCoroutine("S4000");
            }
            else
            {
                SaveGame("S4000");
                // After 11:00, the resume point is 05:48 on the next calendar day, built from
                // today's date plus one day. At 23:59 the wait is just under six hours; at 11:01
                // it is almost nineteen hours.
                var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 5, 48, 0)
                    .AddDays(1);
                Push(resumeTime);
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                StartCoroutine("S4000");
            }
        }
        else
        {
            // Uses the same 11:00 cutoff as the branch above, but every path here saves and starts
            // S4042 instead of S4000.
            if (DateTime.Now <= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 11, 0, 0))
            {
                SaveGame("S4042");
                Push(36000);
                var resumeTime = DateTime.Now.AddHours(10);
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                StartCoroutine("S4042");
            }
            else
            {
                SaveGame("S4042");
                // This branch resumes at 09:48 the next day, four hours later than the 05:48 used
                // when CLOTHESCOVER is "true". At 15:00 the wait is 18 hours 48 minutes.
                var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 48, 0)
                    .AddDays(1);
                Push(resumeTime);
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                StartCoroutine("S4042");
            }
        }
    }

    // S4000
    private IEnumerator S4000()
    {
        // S4000 saves its own name again, so the save holds S4000 however this step was started.
        // WINDLOOP03 then replaces the earlier background loop.
        SaveGame("S4000");
        PlayAudio("COMP529");
        PlayBGAudio("WINDLOOP03");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01797"));
        WriteText("lsa878x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01798"));
        WriteText("lsa878x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01799"));
        WriteText("lsa879");
        yield return new WaitUntil(() => isMainPlaying());
        // From here the loop clip is COMP530. It changes to COMP530B at the end of S4016 and to
        // COMP530C at the end of S4019.
        PlayLoopedAudio("COMP530");
        Show1Button("psa402", "S4001");
    }

    // S4001
    private IEnumerator S4001()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa403", "S4002");
    }

    // S4002
    private IEnumerator S4002()
    {
        PlayAudio("COMP531");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01800"));
        WriteText("lsa880x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01801"));
        WriteText("lsa880x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01802"));
        WriteText("lsa880x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa404", "S4003");
    }

    // S4003
    private IEnumerator S4003()
    {
        // A single-line step: one gap read from tms01803, then lsa881, then the COMP530 loop
        // returns.
        PlayAudio("COMP532");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01803"));
        WriteText("lsa881");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa405", "S4004");
    }

    // S4004
    private IEnumerator S4004()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa406", "S4005");
    }

    // S4005
    private IEnumerator S4005()
    {
        PlayAudio("COMP533");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01804"));
        WriteText("lsa882");
        yield return new WaitForSeconds(GetFloatFromFile("tms01805"));
        WriteText("lsa883");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa407", "S4006");
    }

    // S4006
    private IEnumerator S4006()
    {
        PlayAudio("COMP534");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01806"));
        WriteText("lsa884x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01807"));
        WriteText("lsa884x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa408", "S4007");
    }

    // S4007
    private IEnumerator S4007()
    {
        PlayAudio("COMP535");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01808"));
        WriteText("lsa885x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01809"));
        WriteText("lsa885x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa409", "S4008");
    }

    // S4008
    private IEnumerator S4008()
    {
        PlayAudio("COMP536");
        // Three text lines, each after its own gap; the loop clip and button still wait for
        // isMainPlaying.
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01810"));
        WriteText("lsa886x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01812"));
        WriteText("lsa887x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01814"));
        WriteText("lsa888x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa410", "S4009");
    }

    // S4009
    private IEnumerator S4009()
    {
        PlayAudio("COMP537");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01816"));
        WriteText("lsa889x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01817"));
        WriteText("lsa889x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01818"));
        WriteText("lsa889x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa411", "S4010");
    }

    // S4010
    private IEnumerator S4010()
    {
        PlayAudio("COMP538");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01819"));
        WriteText("lsa890x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01820"));
        WriteText("lsa890x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01821"));
        WriteText("lsa891");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa412", "S4011");
    }

    // S4011
    private IEnumerator S4011()
    {
        PlayAudio("COMP539");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01822"));
        WriteText("lsa892x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01823"));
        WriteText("lsa892x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        // Both buttons name S4012, so the choice changes only which label is picked, not where the
        // story goes. S4012, S4016 and S4020 offer the same kind of two-button, one-target choice.
        Show2Buttons("psa413A", "S4012", "psa413B", "S4012");
    }

    // S4012
    private IEnumerator S4012()
    {
        PlayAudio("COMP540");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01824"));
        WriteText("lsa893");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show2Buttons("psa414A", "S4013", "psa414B", "S4013");
    }

    // S4013
    private IEnumerator S4013()
    {
        PlayAudio("COMP541");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01825"));
        WriteText("lsa894");
        yield return new WaitForSeconds(GetFloatFromFile("tms01826"));
        WriteText("lsa895x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01827"));
        WriteText("lsa895x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa415", "S4014");
    }

    // S4014
    private IEnumerator S4014()
    {
        PlayAudio("COMP542");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01828"));
        WriteText("lsa896");
        yield return new WaitForSeconds(GetFloatFromFile("tms01829"));
        WriteText("lsa897x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01830"));
        WriteText("lsa897x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa416", "S4015");
    }

    // S4015
    private IEnumerator S4015()
    {
        PlayAudio("COMP543");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01831"));
        WriteText("lsa898x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01832"));
        WriteText("lsa898x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01833"));
        WriteText("lsa898x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530");
        Show1Button("psa417", "S4016");
    }

    // S4016
    private IEnumerator S4016()
    {
        // Ten text keys. The loop clip that follows is COMP530B rather than COMP530, so the loop
        // changes at the end of this step, not at its start.
        PlayAudio("COMP544");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01834"));
        WriteText("lsa899");
        yield return new WaitForSeconds(GetFloatFromFile("tms01835"));
        WriteText("lsa900x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01837"));
        WriteText("lsa901x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01838"));
        WriteText("lsa901x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01841"));
        WriteText("lsa902x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01842"));
        WriteText("lsa902x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01843"));
        WriteText("lsa903x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01844"));
        WriteText("lsa903x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01845"));
        WriteText("lsa903x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01846"));
        WriteText("lsa903x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530B");
        // Both labels lead to S4018.
        Show2Buttons("psa418A", "S4018", "psa418B", "S4018");
    }

    // S4018
    private IEnumerator S4018()
    {
        PlayAudio("COMP545");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01847"));
        WriteText("lsa904");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530B");
        Show1Button("psa419", "S4019");
    }

    // S4019
    private IEnumerator S4019()
    {
        PlayAudio("COMP546");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01848"));
        WriteText("lsa905x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01849"));
        WriteText("lsa905x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01850"));
        WriteText("lsa906");
        yield return new WaitUntil(() => isMainPlaying());
        // The loop clip becomes COMP530C here and stays COMP530C through S4025.
        PlayLoopedAudio("COMP530C");
        Show1Button("psa420", "S4020");
    }

    // S4020
    private IEnumerator S4020()
    {
        PlayAudio("COMP547");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01851"));
        WriteText("lsa907");
        yield return new WaitForSeconds(GetFloatFromFile("tms01852"));
        WriteText("lsa908x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01853"));
        WriteText("lsa908x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01854"));
        WriteText("lsa909");
        yield return new WaitForSeconds(GetFloatFromFile("tms01855"));
        WriteText("lsa910x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01857"));
        WriteText("lsa911x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01859"));
        WriteText("lsa912x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01860"));
        WriteText("lsa912x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        Show2Buttons("psa421A", "S4021", "psa421B", "S4021");
    }

    // S4021
    private IEnumerator S4021()
    {
        // Four text lines; the button leads to S4022 only after isMainPlaying turns true.
        PlayAudio("COMP549");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01862"));
        WriteText("lsa913x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01863"));
        WriteText("lsa913x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01864"));
        WriteText("lsa914");
        yield return new WaitForSeconds(GetFloatFromFile("tms01865"));
        WriteText("lsa915");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        Show1Button("psa422", "S4022");
    }

    // S4022
    private IEnumerator S4022()
    {
        PlayAudio("COMP550");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01866"));
        WriteText("lsa916x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01867"));
        WriteText("lsa916x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01868"));
        WriteText("lsa917x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01870"));
        WriteText("lsa918x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01871"));
        WriteText("lsa918x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01872"));
        WriteText("lsa918x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01873"));
        WriteText("lsa919");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        Show1Button("psa423", "S4023");
    }

    // S4023
    private IEnumerator S4023()
    {
        PlayAudio("COMP551");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01874"));
        WriteText("lsa920");
        yield return new WaitForSeconds(GetFloatFromFile("tms01875"));
        WriteText("lsa921x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01876"));
        WriteText("lsa921x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01877"));
        WriteText("lsa921x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        Show1Button("psa424", "S4024");
    }

    // S4024
    private IEnumerator S4024()
    {
        PlayAudio("COMP552");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01878"));
        WriteText("lsa922x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01879"));
        WriteText("lsa922x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01880"));
        WriteText("lsa922x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        Show1Button("psa425", "S4025");
    }

    // S4025
    private IEnumerator S4025()
    {
        // Seven text lines, each after its own gap, then the COMP530C loop again.
        PlayAudio("COMP553");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01881"));
        WriteText("lsa923x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01882"));
        WriteText("lsa923x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01883"));
        WriteText("lsa923x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01884"));
        WriteText("lsa924x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01885"));
        WriteText("lsa924x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01886"));
        WriteText("lsa925x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01887"));
        WriteText("lsa925x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP530C");
        // The last step in this stretch. Like the others, it passes S4026 to Show1Button only by
        // name, so a coroutine with exactly that spelling must exist on the class.
        Show1Button("psa426", "S4026");
    }
}
