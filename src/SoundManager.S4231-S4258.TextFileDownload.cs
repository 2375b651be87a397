/*
 * Runs one stretch of a scripted sequence as a chain of coroutines, S4231 through S4258, where
 * each step passes the name of the next step to Show1Button or Show2Buttons. A typical step plays
 * a clip and starts DelayedStopLoop. It then alternates a WaitForSeconds, whose length comes from
 * GetFloatFromFile, with a WriteText call, so the delays add up along the step. After that it
 * waits until isMainPlaying() is true, sets the looped clip and shows the button for the next
 * step. The last step saves, reports play time and activates the survey, and TextFileDownload
 * fills the text array from a downloaded file.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;


public partial class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Opens the stretch. Besides DelayedStopLoop it also starts DelayedStopBG, and after the gate
    /// it calls PlayBGAudio with DESERTBG01 and sets COMP758B as the loop that the following steps
    /// reuse.
    /// </summary>
    private IEnumerator S4231()
    {
        PlayAudio("COMP758");
        // StartCoroutine with a string looks up the method by name on this MonoBehaviour, so
        // DelayedStopBG must exist on SoundManager. The named coroutine runs up to its first yield
        // before the next line runs.
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        // The delay is read from GetFloatFromFile by key, so timing is kept as data. For example,
        // a value of 2.5 shows lsb345 2.5 seconds after COMP758 starts.
        yield return new WaitForSeconds(GetFloatFromFile("tms02607"));
        WriteText("lsb345");
        // WaitUntil checks isMainPlaying() once per frame and resumes on the first frame it
        // returns true. The loop and the button below wait on this gate, so if it never becomes
        // true the step stops here.
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("DESERTBG01");
        PlayLoopedAudio("COMP758B");
        // The second argument is the exact method name of the next step, here S4232. A misspelt
        // name breaks the chain.
        Show1Button("psa600", "S4232");
    }

    private IEnumerator S4232()
    {
        PlayAudio("COMP759");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02608"));
        WriteText("lsb346");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa601", "S4233");
    }
    /// <summary>
    /// Each wait starts after the previous text, so the delays add up. With values of 1, 2 and 3
    /// seconds, lsb347x1, lsb347x2 and lsb347x3 appear 1, 3 and 6 seconds after COMP760 starts.
    /// </summary>
    private IEnumerator S4233()
    {
        PlayAudio("COMP760");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02609"));
        WriteText("lsb347x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02610"));
        WriteText("lsb347x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02611"));
        WriteText("lsb347x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa602", "S4234");
    }
    private IEnumerator S4234()
    {
        PlayAudio("COMP761");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02612"));
        WriteText("lsb348");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa603", "S4235");
    }
    /// <summary>
    /// The longest step before the button-only run. Six text keys are spaced by six delays, so the
    /// button appears only after all six have been shown and the gate has passed.
    /// </summary>
    private IEnumerator S4235()
    {
        PlayAudio("COMP762");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02613"));
        WriteText("lsb349");
        yield return new WaitForSeconds(GetFloatFromFile("tms02614"));
        WriteText("lsb350");
        yield return new WaitForSeconds(GetFloatFromFile("tms02615"));
        WriteText("lsb351x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02616"));
        WriteText("lsb351x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02617"));
        WriteText("lsb351x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02618"));
        WriteText("lsb351x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa604", "S4236");
    }
    /// <summary>
    /// S4236 to S4239 only pause for a fixed 1.5 seconds and show a button. They start no clip,
    /// write no text and start no DelayedStopLoop, so the loop set at the end of S4235 is not
    /// touched while these four buttons pass.
    /// </summary>
    private IEnumerator S4236()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa605", "S4237");
    }

    private IEnumerator S4237()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa606", "S4238");
    }
    private IEnumerator S4238()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa607", "S4239");
    }
    private IEnumerator S4239()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa608", "S4240");
    }
    /// <summary>
    /// Returns to the full pattern: a clip, DelayedStopLoop, one text key, the gate and the same
    /// COMP758B loop.
    /// </summary>
    private IEnumerator S4240()
    {
        PlayAudio("COMP763");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02619"));
        WriteText("lsb353");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa609", "S4241");
    }
    private IEnumerator S4241()
    {
        PlayAudio("COMP764");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02620"));
        WriteText("lsb354");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa610", "S4242");
    }
    private IEnumerator S4242()
    {
        PlayAudio("COMP765");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02621"));
        WriteText("lsb355");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa611", "S4243");
    }
    private IEnumerator S4243()
    {
        PlayAudio("COMP766");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02622"));
        WriteText("lsb356x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02623"));
        WriteText("lsb356x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02624"));
        WriteText("lsb356x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa612", "S4244");
    }
    private IEnumerator S4244()
    {
        PlayAudio("COMP767");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02626"));
        WriteText("lsb357x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02627"));
        WriteText("lsb357x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02628"));
        WriteText("lsb357x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa613", "S4245");
    }
    private IEnumerator S4245()
    {
        PlayAudio("COMP768");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02629"));
        WriteText("lsb358x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02630"));
        WriteText("lsb358x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa614", "S4246");
    }
    private IEnumerator S4246()
    {
        PlayAudio("COMP769");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02631"));
        WriteText("lsb359x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02632"));
        WriteText("lsb359x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02633"));
        WriteText("lsb360x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa615", "S4247");
    }
    private IEnumerator S4247()
    {
        PlayAudio("COMP770");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02635"));
        WriteText("lsb361");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa616", "S4248");
    }
    private IEnumerator S4248()
    {
        PlayAudio("COMP771");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02636"));
        WriteText("lsb362x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02637"));
        WriteText("lsb362x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02638"));
        WriteText("lsb362x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02639"));
        WriteText("lsb632x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02640"));
        WriteText("lsb632x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa617", "S4249");
    }
    private IEnumerator S4249()
    {
        PlayAudio("COMP772");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02641"));
        WriteText("lsb363x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02642"));
        WriteText("lsb363x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02643"));
        WriteText("lsb364x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02644"));
        WriteText("lsb364x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02645"));
        WriteText("lsb364x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa618", "S4250");
    }
    private IEnumerator S4250()
    {
        PlayAudio("COMP773");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02646"));
        WriteText("lsb365x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02648"));
        WriteText("lsb366x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02649"));
        WriteText("lsb366x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02650"));
        WriteText("lsb366x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP758B");
        Show1Button("psa619", "S4251");

    }
    /// <summary>
    /// The second boundary. Like S4231, it also starts DelayedStopBG. After thirteen text keys and
    /// the gate, it calls PlayBGAudio with DESERTBG02 and sets COMP776 as the loop, while the later
    /// steps loop COMP776B.
    /// </summary>
    private IEnumerator S4251()
    {
        PlayAudio("COMP774");
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02651"));
        WriteText("lsb367x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02652"));
        WriteText("lsb367x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02653"));
        WriteText("lsb368x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02654"));
        WriteText("lsb368x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02655"));
        WriteText("lsb368x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02656"));
        WriteText("lsb369x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02657"));
        WriteText("lsb369x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02658"));
        WriteText("lsb370x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02659"));
        WriteText("lsb370x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02660"));
        WriteText("lsb370x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02661"));
        WriteText("lsb371");
        yield return new WaitForSeconds(GetFloatFromFile("tms02662"));
        WriteText("lsb372x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02663"));
        WriteText("lsb372x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("DESERTBG02");
        PlayLoopedAudio("COMP776");
        Show1Button("psa620", "S4252");
    }
    private IEnumerator S4252()
    {
        PlayAudio("COMP777");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02664"));
        WriteText("lsb373x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02665"));
        WriteText("lsb373x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02666"));
        WriteText("lsb374");
        yield return new WaitForSeconds(GetFloatFromFile("tms02667"));
        WriteText("lsb375x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02668"));
        WriteText("lsb375x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02669"));
        WriteText("lsb376");
        yield return new WaitForSeconds(GetFloatFromFile("tms02670"));
        WriteText("lsb377");
        yield return new WaitForSeconds(GetFloatFromFile("tms02671"));
        WriteText("lsb378");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP776B");
        // Both buttons name S4253, so either choice continues the same way and only the labels
        // differ.
        Show2Buttons("psa621A","S4253","psa621B", "S4253");
    }
    private IEnumerator S4253()
    {
        PlayAudio("COMP778");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02672"));
        WriteText("lsb379");
        yield return new WaitForSeconds(GetFloatFromFile("tms02673"));
        WriteText("lsb380x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02674"));
        WriteText("lsb380x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02675"));
        WriteText("lsb381");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP776B");
        Show1Button("psa622", "S4254");
    }
    private IEnumerator S4254()
    {
        PlayAudio("COMP779");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02676"));
        WriteText("lsb382");
        yield return new WaitForSeconds(GetFloatFromFile("tms02677"));
        WriteText("lsb383");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP776B");
        Show1Button("psa623", "S4255");
    }
    private IEnumerator S4255()
    {
        PlayAudio("COMP780");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02678"));
        WriteText("lsb384");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP776B");
        Show1Button("psa624", "S4256");
    }
    private IEnumerator S4256()
    {
        PlayAudio("COMP781");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02679"));
        WriteText("lsb385");
        yield return new WaitForSeconds(GetFloatFromFile("tms02680"));
        WriteText("lsb386");
        yield return new WaitForSeconds(GetFloatFromFile("tms02681"));
        WriteText("lsb387x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02683"));
        WriteText("lsb388x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02684"));
        WriteText("lsb388x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02685"));
        WriteText("lsb389");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP776B");
        Show1Button("psa625", "S4257");
    }
    private IEnumerator S4257()
    {
        PlayAudio("COMP782");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02686"));
        WriteText("lsb390x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02687"));
        WriteText("lsb390x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02688"));
        WriteText("lsb391x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02689"));
        WriteText("lsb391x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02690"));
        WriteText("lsb391x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02691"));
        WriteText("lsb392");
        yield return new WaitUntil(() => isMainPlaying());
        // S4257 sets COMP783 as the loop instead of COMP776B. That is the loop in place when S4258
        // starts.
        PlayLoopedAudio("COMP783");
        Show1Button("psa626", "S4258");
    }
    #region S0

    /// <summary>
    /// The final step has no real successor. It saves, runs its text, then reports play time and
    /// activates the survey instead of handing over to another step.
    /// </summary>
    private IEnumerator S4258()
    {
        // SaveGame runs before the first yield, so it happens in the same frame the step starts,
        // before any delay.
        SaveGame("S4258");
        PlayAudio("COMP784");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02692"));
        WriteText("lsb393x1");
        // DelayedStopBG starts only after the first text here, not at the start of the step, and
        // no new background is set afterwards.
        StartCoroutine("DelayedStopBG");
        yield return new WaitForSeconds(GetFloatFromFile("tms02693"));
        WriteText("lsb393x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02695"));
        WriteText("lsb394x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02696"));
        WriteText("lsb394x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02697"));
        WriteText("lsb395x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02698"));
        WriteText("lsb395x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02699"));
        WriteText("lsb395x3");

        // A fixed half-second pause, not read by key, comes between the last text of this group
        // and the button.
        yield return new WaitForSeconds(0.5f);
        // The button names S0000, which yields once and ends, so no further step follows.
        // Meanwhile the text below keeps running, and TurnOffButtons(0) follows two more text
        // keys.
        Show1Button("psa627", "S0000");
        yield return new WaitForSeconds(GetFloatFromFile("tms02700"));
        WriteText("lsb396x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02701"));
        WriteText("lsb396x2");
        TurnOffButtons(0);
        // A fixed 13.2-second pause before the time is saved. Unlike the text delays, it is not
        // read through GetFloatFromFile.
        yield return new WaitForSeconds(13.2f);
        // The object tagged SoundManager must exist and carry a TimeCounter component. Otherwise
        // this line throws and the rest of the step, including the survey, does not run.
        GameObject.FindGameObjectWithTag("SoundManager").GetComponent<TimeCounter>().ForceSave();
        // A 0.2-second pause between ForceSave and the PlayerPrefs read below.
        yield return new WaitForSeconds(0.2f);
        // PlayerPrefs.GetFloat returns 0 when MinutesPlayed has never been stored.
        float minutesPlayed = PlayerPrefs.GetFloat("MinutesPlayed");
        // The event is sent only when the stored TimeSent string is exactly 1true. The float read
        // above is sent as TimeInHours unchanged.
        if (PlayerPrefs.GetString("TimeSent") == "1true")
        {
            Analytics.CustomEvent("TotalPlayTime", new Dictionary<string, object> {
            { "TimeInHours", minutesPlayed },
            });

        }
        // TimeSent is written whether or not the event was sent.
        PlayerPrefs.SetString("TimeSent", "true");
        // The Survey object is activated last, after the waits, the save and the analytics check.
        Survey.SetActive(true);
    }
    /// <summary>
    /// Target of the final button. It yields for one frame and ends with no other effect.
    /// </summary>
    private IEnumerator S0000()
    {
        yield return 0;
    }

    #endregion

    #region TextFileDL
    /// <summary>
    /// Downloads a text file and replaces the text array with its lines. It must be run as a
    /// coroutine, because the request is awaited with yield.
    /// </summary>
    IEnumerator TextFileDownload()
    {
        WWW download = new WWW("https://studio.example/TGWSTW/english.txt");
        // Yielding the WWW object suspends until the request finishes, whether it succeeds or
        // fails.
        yield return download;
        // On error only a message is printed, and text keeps whatever it held before.
        if (download.error != null)
        {
            print("Cannot download text: " + download.error);
        }
        else
        {
            // Splits on newline only, so element 0 is the first line. A trailing newline gives a
            // final empty element.
            text = download.text.Split('\n');
        }
        // Dispose runs in both branches, after the text has been copied out.
        download.Dispose();
    }

    #endregion

}
