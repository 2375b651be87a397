/*
 * Runs one stretch of a branching narrated sequence as a chain of Unity coroutines on
 * SoundManager. Each step starts a voice clip, reveals text keys one at a time on timings read
 * through GetFloatFromFile, and then waits until isMainPlaying() returns true before handing over.
 * A step hands over in one of two ways: it starts the next coroutine by its string name, or it
 * starts a looped clip and passes the next step's name to Show1Button, Show2Buttons or
 * Show3Buttons. PlayerPrefs flags pick branches, and S3026 and S3034 keep playing idle prompts in
 * an endless loop until a later step stops them by name. Because every hand-off uses a string,
 * renaming a coroutine means updating every string that refers to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public partial class SoundManager : MonoBehaviour {

    /// <summary>
    /// S3007 opens this stretch by playing COMP309 and then showing six text keys in turn. Each
    /// wait counts from the previous text rather than from the clip start, so lsa512x1 appears
    /// tms01128 + tms01129 seconds after COMP309 begins, not tms01129 seconds after.
    /// </summary>
    IEnumerator S3007()
    {
        PlayAudio("COMP309");
        // Every step here that starts DelayedStopLoop follows a step that ended with
        // PlayLoopedAudio. Steps entered straight from a step that started no loop, such as S3009,
        // S3012, S3022 and S3045, leave this call out.
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01128"));
        WriteText("lsa511");
        yield return new WaitForSeconds(GetFloatFromFile("tms01129"));
        WriteText("lsa512x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01130"));
        WriteText("lsa512x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01131"));
        WriteText("lsa512x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01132"));
        WriteText("lsa513x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01133"));
        WriteText("lsa513x2");
        // WaitUntil re-checks isMainPlaying() each frame and lets the coroutine resume only once
        // it returns true. The looped clip and the button are therefore never reached earlier than
        // that.
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip is started before the button is shown. The button's second argument,
        // "S3008", matches the name of the next coroutine here.
        PlayLoopedAudio("COMP306");
        Show1Button("psa247", "S3008");
    }

    /// <summary>
    /// S3008 ends without a button and picks its successor directly from PlayerPrefs flags.
    /// </summary>
    IEnumerator S3008()
    {
        PlayAudio("COMP309B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01134"));
        WriteText("lsa513Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01135"));
        WriteText("lsa513Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01136"));
        WriteText("lsa513Bx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01137"));
        WriteText("lsa514x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01138"));
        WriteText("lsa514x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01139"));
        WriteText("lsa514x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01140"));
        WriteText("lsa514x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01141"));
        WriteText("lsa514x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01142"));
        WriteText("lsa514x6");
        yield return new WaitForSeconds(GetFloatFromFile("tms01143"));
        WriteText("lsa514x7");
        yield return new WaitForSeconds(GetFloatFromFile("tms01144"));
        WriteText("lsa514x8");
        yield return new WaitForSeconds(GetFloatFromFile("tms01145"));
        WriteText("lsa514x9");
        yield return new WaitForSeconds(GetFloatFromFile("tms01146"));
        WriteText("lsa514x10");
        yield return new WaitForSeconds(GetFloatFromFile("tms01147"));
        WriteText("lsa514x11");
        yield return new WaitUntil(() => isMainPlaying());
        // PlayerPrefs.GetString returns an empty string for a key that was never set, so only a
        // stored "true" counts. BEDROLLTAKEN is tested first, so when both flags are "true" the
        // S3009 branch wins. When neither flag is "true", no next step is started here.
        if (PlayerPrefs.GetString("BEDROLLTAKEN") == "true")
        {
            StartCoroutine("S3009");
        }
        else if (PlayerPrefs.GetString("BOATTAKEN") == "true")
        {
            StartCoroutine("S3010");
        }
    }

    /// <summary>
    /// S3009 and S3010 differ only in their clip and text key. Both then run the same GUNTAKEN
    /// test, so the two branches rejoin at S3011 or S3012.
    /// </summary>
    IEnumerator S3009()
    {
        PlayAudio("COMP309D");
        yield return new WaitForSeconds(GetFloatFromFile("tms01148"));
        WriteText("lsa514B");
        yield return new WaitUntil(() => isMainPlaying());
        // When GUNTAKEN is "true", the path runs S3011 and then S3012; otherwise it goes straight
        // to S3012.
        if (PlayerPrefs.GetString("GUNTAKEN") == "true")
        {
            StartCoroutine("S3011");
        }
        else {
            StartCoroutine("S3012");
        }
    }

    IEnumerator S3010()
    {
        PlayAudio("COMP309C");
        yield return new WaitForSeconds(GetFloatFromFile("tms01148"));
        WriteText("lsa514C");
        yield return new WaitUntil(() => isMainPlaying());
        if (PlayerPrefs.GetString("GUNTAKEN") == "true")
        {
            StartCoroutine("S3011");
        }
        else {
            StartCoroutine("S3012");
        }

    }

    /// <summary>
    /// These extra lines play only on the GUNTAKEN path. The step ends by starting S3012, so S3012
    /// runs once whichever way it is reached.
    /// </summary>
    IEnumerator S3011()
    {
        PlayAudio("COMP309E");
        yield return new WaitForSeconds(GetFloatFromFile("tms01150"));
        WriteText("lsa514Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01151"));
        WriteText("lsa514Dx2");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S3012");
    }

    /// <summary>
    /// S3012 is the join point of the S3009, S3010 and S3011 branches. From here the sequence waits
    /// for the player again through the psa248 button.
    /// </summary>
    IEnumerator S3012()
    {
        PlayAudio("COMP310");
        yield return new WaitForSeconds(GetFloatFromFile("tms01152"));
        WriteText("lsa515x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01153"));
        WriteText("lsa515x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP311");
        Show1Button("psa248", "S3013");
    }

    /// <summary>
    /// S3013 plays no clip and starts no DelayedStopLoop; it only waits a fixed 1.5 s and then
    /// offers the S3014 button. S3023, S3025, S3029, S3033 and S3037 follow the same button-only
    /// pattern.
    /// </summary>
    IEnumerator S3013()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa249", "S3014");
    }

    IEnumerator S3014()
    {
        PlayAudio("COMP312");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01154"));
        WriteText("lsa516x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01155"));
        WriteText("lsa516x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01156"));
        WriteText("lsa516x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP311");
        Show1Button("psa250", "S3015");
    }

    IEnumerator S3015()
    {
        PlayAudio("COMP313");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01157"));
        WriteText("lsa517x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01158"));
        WriteText("lsa517x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP311");
        Show1Button("psa251", "S3016");
    }

    /// <summary>
    /// S3016 changes the background audio and switches the looped clip to COMP315, which S3017,
    /// S3018, S3019 and S3024 reuse.
    /// </summary>
    IEnumerator S3016()
    {
        PlayAudio("COMP314");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01160"));
        WriteText("lsa518");
        yield return new WaitForSeconds(GetFloatFromFile("tms01161"));
        WriteText("lsa519");
        yield return new WaitForSeconds(GetFloatFromFile("tms01162"));
        WriteText("lsa520x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01163"));
        WriteText("lsa520x2");
        yield return new WaitUntil(() => isMainPlaying());
        // The background change is made after the WaitUntil, so it lands together with the new
        // loop rather than during the COMP314 narration.
        PlayBGAudio("WINDLOOP02");
        PlayLoopedAudio("COMP315");
        Show1Button("psa252", "S3017");
    }

    IEnumerator S3017()
    {
        PlayAudio("COMP316");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01164"));
        WriteText("lsa521");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315");
        Show1Button("psa253", "S3018");
    }

    IEnumerator S3018()
    {
        PlayAudio("COMP317");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01165"));
        WriteText("lsa522x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01166"));
        WriteText("lsa522x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01167"));
        WriteText("lsa523");
        yield return new WaitForSeconds(GetFloatFromFile("tms01168"));
        WriteText("lsa524x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01169"));
        WriteText("lsa524x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01170"));
        WriteText("lsa525");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315");
        // Both buttons name S3019, so this choice changes only the label shown, not the path.
        Show2Buttons("psa254A", "S3019", "psa254B", "S3019");
    }

    IEnumerator S3019()
    {
        PlayAudio("COMP318");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01171"));
        WriteText("lsa526x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01172"));
        WriteText("lsa526x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01173"));
        WriteText("lsa526x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01174"));
        WriteText("lsa526x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315");
        // This is a real branch: psa255A leads to S3020 and psa255B to S3021. Both of those start
        // S3022 directly, so the paths rejoin there.
        Show2Buttons("psa255A", "S3020", "psa255B", "S3021");
    }

    IEnumerator S3020()
    {
        PlayAudio("COMP319");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01175"));
        WriteText("lsa527x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01176"));
        WriteText("lsa527x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01177"));
        WriteText("lsa527x3");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S3022");
    }

    IEnumerator S3021()
    {
        PlayAudio("COMP320");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01178"));
        WriteText("lsa528x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01179"));
        WriteText("lsa528x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01180"));
        WriteText("lsa528x3");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S3022");
    }

    /// <summary>
    /// S3022 is entered straight from S3020 or S3021, so it has no DelayedStopLoop call. It ends on
    /// a different loop, COMP315B, than its neighbours use.
    /// </summary>
    IEnumerator S3022()
    {
        PlayAudio("COMP321");
        yield return new WaitForSeconds(GetFloatFromFile("tms01182"));
        WriteText("lsa529x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01183"));
        WriteText("lsa529x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01184"));
        WriteText("lsa530x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01185"));
        WriteText("lsa530x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01186"));
        WriteText("lsa531x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01187"));
        WriteText("lsa531x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01188"));
        WriteText("lsa531x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315B");
        Show1Button("psa256", "S3023");
    }

    IEnumerator S3023()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa257", "S3024");
    }

    IEnumerator S3024()
    {
        PlayAudio("COMP323");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01189"));
        WriteText("lsa532");
        yield return new WaitForSeconds(GetFloatFromFile("tms01190"));
        WriteText("lsa533x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01191"));
        WriteText("lsa533x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01192"));
        WriteText("lsa533x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01193"));
        WriteText("lsa533x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP315");
        Show1Button("psa258", "S3025");
    }

    IEnumerator S3025()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa259", "S3026");
    }

    /// <summary>
    /// S3026 shows its button and then stays alive to play idle prompts. Both of the steps its
    /// button can name stop it by name.
    /// </summary>
    IEnumerator S3026()
    {
        PlayAudio("COMP324");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01194"));
        WriteText("lsa535");
        yield return new WaitForSeconds(GetFloatFromFile("tms01195"));
        WriteText("lsa536");
        yield return new WaitForSeconds(GetFloatFromFile("tms01196"));
        WriteText("lsa537");
        yield return new WaitForSeconds(GetFloatFromFile("tms01197"));
        WriteText("lsa538");
        yield return new WaitForSeconds(GetFloatFromFile("tms01198"));
        WriteText("lsa539");
        yield return new WaitForSeconds(GetFloatFromFile("tms01199"));
        WriteText("lsa539x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01200"));
        WriteText("lsa539x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01201"));
        WriteText("lsa540x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01202"));
        WriteText("lsa540x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        // GUNTAKEN selects both the label and the next step: psa260 leads to S3027 and psa260B to
        // S3031. Each of those calls StopCoroutine("S3026").
        if (PlayerPrefs.GetString("GUNTAKEN") == "true")
        {
            Show1Button("psa260", "S3027");
        }
        else
        {
            Show1Button("psa260B", "S3031");
        }

        // The loop has no exit condition; only StopCoroutine from a later step ends it. One cycle
        // lasts 20 + tmsidl035 + 20 + tmsidl036 seconds and then restarts at the first prompt. For
        // example, with both timings at 2 s, ids-S02 appears 22 s after the button and ids-S03
        // appears 44 s after it.
        while (true)
        {
            //No response 1
            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-S02-woods2");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl035"));
            WriteText("ids-S02");

            //No response 2
            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
        }
    }

    /// <summary>
    /// S3027 is the step that psa260 names when GUNTAKEN is "true".
    /// </summary>
    IEnumerator S3027()
    {
        // This is to prevent playing the videos on top of each other
        yield return new WaitWhile(() => Idle.isPlaying);
        // StopCoroutine with a string ends every coroutine this MonoBehaviour started under the
        // name "S3026", which halts its endless idle loop. Without this call the idle prompts
        // would keep firing through this branch.
        StopCoroutine("S3026");
        PlayAudio("COMP326");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01203"));
        WriteText("lsa541x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01204"));
        WriteText("lsa541x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show1Button("psa261", "S3028");
    }

    IEnumerator S3028()
    {
        PlayAudio("COMP327");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01205"));
        WriteText("lsa542x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01206"));
        WriteText("lsa542x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show1Button("psa262", "S3029");
    }

    IEnumerator S3029()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa263", "S3030");
    }

    /// <summary>
    /// S3030 chains straight into S3032 instead of showing its own button. S3031 does the same, so
    /// both GUNTAKEN branches meet at S3032.
    /// </summary>
    IEnumerator S3030()
    {
        PlayAudio("COMP328");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01207"));
        WriteText("lsa543x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01208"));
        WriteText("lsa543x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01209"));
        WriteText("lsa543x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01210"));
        WriteText("lsa543x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01211"));
        WriteText("lsa544x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01212"));
        WriteText("lsa544x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01213"));
        WriteText("lsa545");
        yield return new WaitForSeconds(GetFloatFromFile("tms01214"));
        WriteText("lsa546x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01215"));
        WriteText("lsa546x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01216"));
        WriteText("lsa547x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01218"));
        WriteText("lsa547x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01219"));
        WriteText("lsa548x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01220"));
        WriteText("lsa548x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        StartCoroutine("S3032");
    }

    IEnumerator S3031()
    {
        // This is the same wait-then-stop sequence as in S3027. It is repeated here because either
        // S3027 or S3031 can be the step the S3026 button leads to.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S3026");
        PlayAudio("COMP329");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01221"));
        WriteText("lsa549");
        yield return new WaitForSeconds(GetFloatFromFile("tms01222"));
        WriteText("lsa550");
        yield return new WaitForSeconds(GetFloatFromFile("tms01223"));
        WriteText("lsa551");
        yield return new WaitForSeconds(GetFloatFromFile("tms01224"));
        WriteText("lsa552");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        StartCoroutine("S3032");
    }

    /// <summary>
    /// S3032 is the shared join point. It shows the psa264 button and then yields 0, which in a
    /// Unity coroutine waits one frame before the coroutine finishes.
    /// </summary>
    IEnumerator S3032()
    {
        Show1Button("psa264", "S3033");
        yield return 0;
    }

    IEnumerator S3033()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa265", "S3034");
    }

    IEnumerator S3034()
    {
        PlayAudio("COMP330");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01225"));
        WriteText("lsa553");
        yield return new WaitForSeconds(GetFloatFromFile("tms01226"));
        WriteText("lsa554x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01227"));
        WriteText("lsa554x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01228"));
        WriteText("lsa554x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01229"));
        WriteText("lsa554x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01230"));
        WriteText("lsa555");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        // psa266A leads to S3035, which stops this coroutine by name; psa266B leads to S3047.
        Show2Buttons("psa266A", "S3035", "psa266B", "S3047");

        // Each cycle plays four idle prompts, each after a 20 s gap, in the order U01, U03, U02,
        // U06; the third prompt shows two text keys and the fourth shows three. One cycle lasts 80
        // s plus tmsidl044, tmsidl047, tmsidl045, tmsidl046, tmsidl050, tmsidl051 and tmsidl052.
        while (true)
        {
            //No response 1
            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-U01-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl044"));
            WriteText("ids-U01");

            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-U03-woods2");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl047"));
            WriteText("ids-U03");

            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-U02-woods2");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl045"));
            WriteText("ids-U02x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl046"));
            WriteText("ids-U02x2");

            yield return new WaitForSeconds(20.0f);
            PlayIdleAudio("IDS-U06-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl050"));
            WriteText("ids-U06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl051"));
            WriteText("ids-U06x2");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl052"));
            WriteText("ids-U06x3");
        }
    }

    /// <summary>
    /// S3035 waits for Idle to stop playing and then halts the S3034 idle loop, in the same order
    /// S3027 uses for S3026. It then offers psa266AB, leading to S3036, and psa266AC, leading to
    /// S3046.
    /// </summary>
    IEnumerator S3035()
    {
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S3034");
        PlayAudio("COMP331");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01231"));
        WriteText("lsa556");
        yield return new WaitForSeconds(GetFloatFromFile("tms01232"));
        WriteText("lsa557x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show2Buttons("psa266AB", "S3036", "psa266AC", "S3046");
    }

    IEnumerator S3036()
    {
        PlayAudio("COMP332");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01234"));
        WriteText("lsa558x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01235"));
        WriteText("lsa558x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show1Button("psa267", "S3037");
    }

    IEnumerator S3037()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa268", "S3038");
    }

    IEnumerator S3038()
    {
        // SaveGame is called with this step's own name before any audio starts. The next call
        // resets the background to WINDLOOP02, the same call S3016 makes.
        SaveGame("S3038");
        PlayBGAudio("WINDLOOP02");
        PlayAudio("COMP333");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01236"));
        WriteText("lsa559x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01237"));
        WriteText("lsa559x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        // There is no button here: after the narration, S3038 moves straight into the bow-building
        // step.
        StartCoroutine("S3039");
    }

    /// <summary>
    /// S3039 sets PuzzleToSkip and isPlayingBuildBow before it waits, and S3040 clears both. Along
    /// this path they therefore stay set exactly while the panel is in play.
    /// </summary>
    IEnumerator S3039()
    {
        PuzzleToSkip = "BuildBow";
        ShowBuildBowPanel();
        isPlayingBuildBow = true;
        // GetComponent<BuildBowManager>() is called again on every frame the predicate is checked.
        // The wait passes only when Check() returns exactly 1; any other value keeps the step
        // waiting. BuildBowPanel must carry a BuildBowManager, or the lookup returns null and the
        // Check() call throws.
        yield return new WaitUntil(() => BuildBowPanel.GetComponent<BuildBowManager>().Check() == 1);
        // The event reports hasSkipped as false because this line is reached only after Check()
        // returns 1.
        Analytics.CustomEvent("BuildBowSkipped", new Dictionary<string, object> { { "hasSkipped", false } });
        yield return new WaitForSeconds(1.0f);
        StartCoroutine("S3040");
    }


    /// <summary>
    /// S3040 resets the puzzle state first, undoing what S3039 set, before starting its own
    /// narration.
    /// </summary>
    IEnumerator S3040()
    {
        PuzzleToSkip = string.Empty;
        CloseTOTL();
        isPlayingBuildBow = false;
        PlayAudio("COMP335");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01240"));
        WriteText("lsa562");
        yield return new WaitForSeconds(GetFloatFromFile("tms01241"));
        WriteText("lsa563");
        yield return new WaitForSeconds(GetFloatFromFile("tms01242"));
        WriteText("lsa564x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01243"));
        WriteText("lsa564x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01244"));
        WriteText("lsa564x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01245"));
        WriteText("lsa565");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP336");
        // After the WaitUntil, a fixed 12 s passes with only COMP336 looping before the buttons
        // appear.
        yield return new WaitForSeconds(12.0f);
        // All three buttons name S3041, so the pick changes only the label, not the path.
        Show3Buttons("psa269A", "S3041", "psa269B", "S3041", "psa269C", "S3041");
    }

    IEnumerator S3041()
    {
        PlayAudio("COMP337");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01246"));
        WriteText("lsa566");
        yield return new WaitForSeconds(GetFloatFromFile("tms01247"));
        WriteText("lsa567x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01248"));
        WriteText("lsa567x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01249"));
        WriteText("lsa568");
        yield return new WaitForSeconds(GetFloatFromFile("tms01250"));
        WriteText("lsa569");
        yield return new WaitForSeconds(GetFloatFromFile("tms01251"));
        WriteText("lsa570x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01252"));
        WriteText("lsa570x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01253"));
        WriteText("lsa570x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01254"));
        WriteText("lsa571x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01255"));
        WriteText("lsa571x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP341");
        Show1Button("psa270", "S3042");

    }

    IEnumerator S3042()
    {
        PlayAudio("COMP342");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01256"));
        WriteText("lsa572x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01257"));
        WriteText("lsa572x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        // psa271A leads to S3043 and psa271B to S3044; both of those end by starting S3045.
        Show2Buttons("psa271A", "S3043", "psa271B", "S3044");
    }

    /// <summary>
    /// S3043 writes no text. After a fixed 1 s pause it only waits on isMainPlaying() before
    /// starting S3045.
    /// </summary>
    IEnumerator S3043()
    {
        PlayAudio("COMP343");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(1.0f);
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S3045");
    }

    IEnumerator S3044()
    {
        PlayAudio("COMP344");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01258"));
        WriteText("lsa574x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01259"));
        WriteText("lsa574x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01260"));
        WriteText("lsa574x3");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S3045");
    }

    /// <summary>
    /// S3045 is the join point of S3043 and S3044. It ends by offering psa266B, leading to S3047,
    /// which is the same label and target as the second button in S3034.
    /// </summary>
    IEnumerator S3045()
    {
        PlayAudio("COMP345");
        yield return new WaitForSeconds(GetFloatFromFile("tms01261"));
        WriteText("lsa575x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01262"));
        WriteText("lsa575x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01263"));
        WriteText("lsa576x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01264"));
        WriteText("lsa576x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01265"));
        WriteText("lsa576x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP325");
        Show1Button("psa266B", "S3047");
    }
}
