/*
 * A partial SoundManager that runs a scripted sequence as a chain of coroutines, each named by its
 * step. A typical step plays a clip and starts DelayedStopLoop alongside it. It then writes text
 * keys one by one, waiting between them for durations that GetFloatFromFile returns for tms keys.
 * Next it waits until isMainPlaying() is true, starts a looped clip, and calls Show1Button or
 * Show2Buttons with the name of the next step, or starts that step directly through StartCoroutine
 * with a string. The steps share PuzzleToSkip, the isPlayingClearChimney flags, the Idle field and
 * the PlayerPrefs keys GLASSUSED and FIRE_DONE, so they depend on running in the order the names
 * chain them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public partial class SoundManager : MonoBehaviour
{
    /// <summary>
    /// S2079 shows the step pattern. Every wait is relative to the end of the previous one, so each
    /// text appears at the sum of the delays before it.
    /// </summary>
    IEnumerator S2079()
    {
        PlayAudio("COMP237");
        // DelayedStopLoop is started by string name and is not awaited, so it runs beside this
        // coroutine while the texts are written. Starting it by name also means
        // StopCoroutine("DelayedStopLoop") can reach it.
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00880"));
        WriteText("lsa393");
        // WaitUntil checks isMainPlaying() once per frame. If it never returns true, this step
        // stops here and no button is ever shown.
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip starts only after the wait above, so it never overlaps the part of the
        // step before isMainPlaying() became true.
        PlayLoopedAudio("COMP231");
        // The second argument is a plain string holding a method name from this class. Renaming a
        // step method does not update these strings, and the compiler cannot catch the mismatch.
        Show1Button("psa195", "S2080");
    }
    /// <summary>
    /// S2080 writes four texts in turn. If tms00881 through tms00884 returned 2, 1.5, 1 and 1,
    /// lsa394 would appear at 2 s and lsa395x1 at 3.5 s. lsa395x2 would follow at 4.5 s and
    /// lsa395x3 at 5.5 s.
    /// </summary>
    IEnumerator S2080()
    {
        PlayAudio("COMP238");
        StartCoroutine("DelayedStopLoop");
        // WaitForSeconds runs on scaled time, so any change to Time.timeScale stretches or shrinks
        // these gaps.
        yield return new WaitForSeconds(GetFloatFromFile("tms00881"));
        WriteText("lsa394");
        yield return new WaitForSeconds(GetFloatFromFile("tms00882"));
        WriteText("lsa395x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00883"));
        WriteText("lsa395x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00884"));
        WriteText("lsa395x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP239");
        Show1Button("psa196", "S2081");
    }

    /// <summary>
    /// S2081, S2082 and S2083 play no audio and write no text. Each waits a fixed 1.5 s and then
    /// offers the next button, so the looped clip from S2080 keeps going through them.
    /// </summary>
    IEnumerator S2081()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa197", "S2082");
    }
    IEnumerator S2082()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa198", "S2083");
    }
    IEnumerator S2083()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa199", "S2084");
    }
    /// <summary>
    /// S2084 follows the same play, write, wait, loop and button order, with two timed texts.
    /// </summary>
    IEnumerator S2084()
    {
        PlayAudio("COMP240");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00885"));
        WriteText("lsa396x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00886"));
        WriteText("lsa396x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP241");
        Show1Button("psa200", "S2085");
    }
    IEnumerator S2085()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa201", "S2086");
    }
    /// <summary>
    /// S2086 chains seven timed waits. Changing any one tms value shifts every later text in the
    /// step by the same amount.
    /// </summary>
    IEnumerator S2086()
    {
        PlayAudio("COMP242");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00887"));
        WriteText("lsa397");
        yield return new WaitForSeconds(GetFloatFromFile("tms00888"));
        WriteText("lsa398x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00889"));
        WriteText("lsa398x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00890"));
        WriteText("lsa398x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00891"));
        WriteText("lsa398x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00892"));
        WriteText("lsa399x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00893"));
        WriteText("lsa399x2");
        yield return new WaitUntil(() => isMainPlaying());
        // This step loops COMP231 again, the same loop that S2079 uses.
        PlayLoopedAudio("COMP231");
        Show1Button("psa202", "S2087");
    }
    IEnumerator S2087()
    {
        yield return new WaitForSeconds(1.5f);
        // Both buttons pass "S2089", so this choice leads to the same next step whichever one is
        // picked.
        Show2Buttons("psa203", "S2089", "psa204", "S2089");
    }
    IEnumerator S2089()
    {
        PlayAudio("COMP243");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00894"));
        WriteText("lsa400x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00895"));
        WriteText("lsa400x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP244");
        Show1Button("psa205", "S2090");
    }
    /// <summary>
    /// S2090 through S2093 are another chain of fixed 1.5 s pauses, each followed by a single
    /// button.
    /// </summary>
    IEnumerator S2090()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa206", "S2091");
    }
    IEnumerator S2091()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa207", "S2092");
    }
    IEnumerator S2092()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa208", "S2093");
    }
    IEnumerator S2093()
    {
        yield return new WaitForSeconds(1.5f);
        // This step passes "S2095" as the next name, not "S2094".
        Show1Button("psa209", "S2095");
    }
    /// <summary>
    /// S2095 writes four texts and keeps COMP244 as its loop, the same loop S2089 starts.
    /// </summary>
    IEnumerator S2095()
    {
        PlayAudio("COMP245");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00896"));
        WriteText("lsa401x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00897"));
        WriteText("lsa401x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00898"));
        WriteText("lsa402");
        yield return new WaitForSeconds(GetFloatFromFile("tms00899"));
        WriteText("lsa403");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP244");
        Show1Button("psa210", "S2096");
    }
    /// <summary>
    /// S2096 offers no button. After the loop starts it calls SaveGame and DisconnectPush and then
    /// ends, and nothing in the method itself starts S2097.
    /// </summary>
    IEnumerator S2096()
    {
        PlayAudio("COMP246");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00900"));
        WriteText("lsa405");
        yield return new WaitForSeconds(GetFloatFromFile("tms00901"));
        WriteText("lsa406");
        yield return new WaitForSeconds(GetFloatFromFile("tms00902"));
        WriteText("lsa407");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP244");
        // The name saved here is "S2097", not this step's own name. Any later use of this save
        // therefore refers to the following step.
        SaveGame("S2097");
        DisconnectPush(13920);
    }
    /// <summary>
    /// S2097 and S2098 both loop COMP164B and differ only in their clip, text and button keys.
    /// </summary>
    IEnumerator S2097()
    {
        PlayAudio("COMP247");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00903"));
        WriteText("lsa408");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164B");
        Show1Button("psa211", "S2098");
    }
    IEnumerator S2098()
    {
        PlayAudio("COMP248");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00904"));
        WriteText("lsa409");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164B");
        Show1Button("psa212", "S2099");
    }
    /// <summary>
    /// S2099 switches the loop to COMP250 before offering its button.
    /// </summary>
    IEnumerator S2099()
    {
        PlayAudio("COMP249");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00905"));
        WriteText("lsa410");
        yield return new WaitForSeconds(GetFloatFromFile("tms00906"));
        WriteText("lsa411");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP250");
        Show1Button("psa213", "S2100");
    }
    /// <summary>
    /// S2100 is a real branch: psa214A leads to S2101 and psa214B leads to S2102. Both branches end
    /// by starting S2103.
    /// </summary>
    IEnumerator S2100()
    {
        PlayAudio("COMP251");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00907"));
        WriteText("lsa414");
        yield return new WaitForSeconds(GetFloatFromFile("tms00908"));
        WriteText("lsa415");
        yield return new WaitForSeconds(GetFloatFromFile("tms00909"));
        WriteText("lsa416");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP251B");
        Show2Buttons("psa214A", "S2101", "psa214B", "S2102");
    }
    /// <summary>
    /// S2101 is the A branch. Its text keys match the B branch's keys minus the B suffix.
    /// </summary>
    IEnumerator S2101()
    {
        PlayAudio("COMP252");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00910"));
        WriteText("lsa417x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00911"));
        WriteText("lsa417x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00912"));
        WriteText("lsa417x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00913"));
        WriteText("lsa418");
        yield return new WaitUntil(() => isMainPlaying());
        // GLASSUSED is written only on this branch, only after the audio wait, and as the string
        // "true" rather than a bool. S2102 never touches the key, so any value it already held
        // stays unchanged there.
        PlayerPrefs.SetString("GLASSUSED", "true");
        // This branch starts S2103 directly by name instead of showing a button, so the player
        // goes straight into it.
        StartCoroutine("S2103");
    }
    /// <summary>
    /// S2102 is the B branch. It mirrors S2101 with B-suffixed keys and a different clip, but it
    /// writes no PlayerPrefs key.
    /// </summary>
    IEnumerator S2102()
    {
        PlayAudio("COMP253");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00914"));
        WriteText("lsa417Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00915"));
        WriteText("lsa417Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00916"));
        WriteText("lsa417Bx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00917"));
        WriteText("lsa418B");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S2103");
    }
    /// <summary>
    /// S2103 is where both branches of S2100 join, so any change to it affects both choices.
    /// </summary>
    IEnumerator S2103()
    {
        PlayAudio("COMP256");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00918"));
        WriteText("lsa420");
        yield return new WaitForSeconds(GetFloatFromFile("tms00919"));
        WriteText("lsa421x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00920"));
        WriteText("lsa422");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP258");
        Show1Button("psa215", "S2104");
    }
    /// <summary>
    /// S2104 chains eleven timed texts, the longest run so far. If one of its tms keys is missing
    /// or wrong, every text after it in the step moves with it.
    /// </summary>
    IEnumerator S2104()
    {
        PlayAudio("COMP259");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00921"));
        WriteText("lsa423");
        yield return new WaitForSeconds(GetFloatFromFile("tms00922"));
        WriteText("lsa424");
        yield return new WaitForSeconds(GetFloatFromFile("tms00923"));
        WriteText("lsa425");
        yield return new WaitForSeconds(GetFloatFromFile("tms00924"));
        WriteText("lsa426");
        yield return new WaitForSeconds(GetFloatFromFile("tms00925"));
        WriteText("lsa427");
        yield return new WaitForSeconds(GetFloatFromFile("tms00926"));
        WriteText("lsa428");
        yield return new WaitForSeconds(GetFloatFromFile("tms00927"));
        WriteText("lsa429x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00928"));
        WriteText("lsa429x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00929"));
        WriteText("lsa430");
        yield return new WaitForSeconds(GetFloatFromFile("tms00930"));
        WriteText("lsa432x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00931"));
        WriteText("lsa432x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP261");
        Show1Button("psa216", "S2105");
    }
    IEnumerator S2105()
    {
        PlayAudio("COMP262");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00932"));
        WriteText("lsa433x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00933"));
        WriteText("lsa433x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00934"));
        WriteText("lsa434");
        yield return new WaitForSeconds(GetFloatFromFile("tms00935"));
        WriteText("lsa435");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP261");
        // Both buttons pass "S2106", so this choice, like the one in S2087, does not change the
        // path.
        Show2Buttons("psa217A", "S2106", "psa217B", "S2106");
    }
    /// <summary>
    /// S2106 does not end after showing its button. It goes on into an endless idle loop that
    /// repeats until something stops it.
    /// </summary>
    IEnumerator S2106()
    {
        PlayAudio("COMP263");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00936"));
        WriteText("lsa436x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00937"));
        WriteText("lsa436x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00938"));
        WriteText("lsa436Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00939"));
        WriteText("lsa436Bx2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP265");
        Show1Button("psa218", "S2107");
        // This loop never exits on its own. S2107 ends it with StopCoroutine("S2106"), and that
        // string form only stops a coroutine that was itself started by name.
        while (true)
        {
            // Each cycle waits 20 s first. The first idle clip therefore plays 20 s after the
            // button appears, and then every 20 + tmsidl042 + tmsidl043 seconds. If those keys
            // gave 3 and 2, that would be every 25 s.
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S08");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl042"));
            WriteText("ids-S08x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl043"));
            WriteText("ids-S08x2");
        }
    }
    /// <summary>
    /// S2107 saves first, so the save holds even if the player leaves while the idle wait below is
    /// still running.
    /// </summary>
    IEnumerator S2107()
    {
        SaveGame("S2107");
        // Waiting until Idle.isPlaying is false lets an idle clip that has already started finish
        // before S2106 is stopped.
        yield return new WaitWhile(() => Idle.isPlaying);
        // S2106 is stopped only now. If it is still between its two idle WriteText calls at this
        // point, the remaining idle text is never written.
        StopCoroutine("S2106");
        PlayAudio("COMP266");
        yield return new WaitForSeconds(GetFloatFromFile("tms00940"));
        WriteText("lsa437");
        yield return new WaitForSeconds(GetFloatFromFile("tms00941"));
        WriteText("lsa438");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP267");
        // S2107 starts S2108 directly, with no button in between.
        StartCoroutine("S2108");
    }
    /// <summary>
    /// S2108 opens the first puzzle step. It shows the ClearChimney panel, records it in
    /// PuzzleToSkip and isPlayingClearChimney, and then polls the panel.
    /// </summary>
    IEnumerator S2108()
    {
        ShowClearChimneyPanel();

        // PuzzleToSkip is shared state that holds the name of the current puzzle. S2109 clears it
        // back to string.Empty.
        PuzzleToSkip = "ClearChimney";

        isPlayingClearChimney = true;

        // The lambda calls GetComponent and Check() on every frame. Only a result of exactly 1
        // ends the wait, and any other value keeps this step waiting.
        yield return new WaitUntil(() => ClearChimneyPanel.GetComponent<ClearChimneyManager>().Check() == 1);

        // On this path hasSkipped is always false, because the event is sent only after Check()
        // returned 1.
        Analytics.CustomEvent("ClearChimney1Skipped", new Dictionary<string, object>{{"hasSkipped", false}});

        // A 1 s pause separates the solved puzzle from the start of S2109.
        yield return new WaitForSeconds(1f);
        StartCoroutine("S2109");
    }

    /// <summary>
    /// S2109 resets PuzzleToSkip, the panel and isPlayingClearChimney before its first yield. They
    /// are cleared on the same frame the step starts.
    /// </summary>
    IEnumerator S2109()
    {
        PuzzleToSkip = string.Empty;

        CloseTOTL();

        isPlayingClearChimney = false;

        PlayAudio("COMP269");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00943"));
        WriteText("lsa439B");
        yield return new WaitForSeconds(GetFloatFromFile("tms00944"));
        WriteText("lsa440x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00945"));
        WriteText("lsa440x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00946"));
        WriteText("lsa440Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00947"));
        WriteText("lsa440Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00948"));
        WriteText("lsa441");
        yield return new WaitForSeconds(GetFloatFromFile("tms00949"));
        WriteText("lsa442");
        yield return new WaitForSeconds(GetFloatFromFile("tms00950"));
        WriteText("lsa443x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00951"));
        WriteText("lsa443x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00952"));
        WriteText("lsa443x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP272");
        StartCoroutine("S2110");
    }
    /// <summary>
    /// S2110 repeats the pattern of S2108 for the second puzzle. It polls a SafeActionManager on
    /// ClearChimney2Panel and uses isPlayingClearChimney2.
    /// </summary>
    IEnumerator S2110()
    {
        // Here PuzzleToSkip is set before the panel is shown, which is the reverse of the order in
        // S2108.
        PuzzleToSkip = "ClearChimney2";

        ShowClearChimney2Panel();

        isPlayingClearChimney2 = true;

        // As in S2108, only Check() == 1 releases the wait, and the component is fetched again on
        // each frame.
        yield return new WaitUntil(() => ClearChimney2Panel.GetComponent<SafeActionManager>().Check() == 1);
        Analytics.CustomEvent("ClearChimney2Skipped", new Dictionary<string, object> { { "hasSkipped", false } });

        yield return new WaitForSeconds(1f);

        StartCoroutine("S2111");
    }
    /// <summary>
    /// S2111 clears PuzzleToSkip before SaveGame runs, so the save is taken with no puzzle name
    /// set.
    /// </summary>
    IEnumerator S2111()
    {
        PuzzleToSkip = string.Empty;

        // Unlike the call in S2096, this save uses the step's own name.
        SaveGame("S2111");

        CloseTOTL();

        isPlayingClearChimney2 = false;

        // This is the longest chain in the file, with twenty-eight timed texts. The step's total
        // length is the sum of tms00954 through tms00981, plus however long the isMainPlaying()
        // wait takes.
        PlayAudio("COMP274");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00954"));
        WriteText("lsa445x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00955"));
        WriteText("lsa445x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00956"));
        WriteText("lsa445x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00957"));
        WriteText("lsa446x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00958"));
        WriteText("lsa446x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00959"));
        WriteText("lsa446x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00960"));
        WriteText("lsa447x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00961"));
        WriteText("lsa447x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00962"));
        WriteText("lsa448x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00963"));
        WriteText("lsa448x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00964"));
        WriteText("lsa448x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00965"));
        WriteText("lsa448x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00966"));
        WriteText("lsa449x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00967"));
        WriteText("lsa449x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00968"));
        WriteText("lsa449B");
        yield return new WaitForSeconds(GetFloatFromFile("tms00969"));
        WriteText("lsa449Cx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00970"));
        WriteText("lsa449Cx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00971"));
        WriteText("lsa449Cx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00972"));
        WriteText("lsa449Cx4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00973"));
        WriteText("lsa449Cx5");
        yield return new WaitForSeconds(GetFloatFromFile("tms00974"));
        WriteText("lsa449Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00975"));
        WriteText("lsa449Dx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00976"));
        WriteText("lsa449Dx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00977"));
        WriteText("lsa449Dx4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00978"));
        WriteText("lsa449Dx5");
        yield return new WaitForSeconds(GetFloatFromFile("tms00979"));
        WriteText("lsa449Dx6");
        yield return new WaitForSeconds(GetFloatFromFile("tms00980"));
        WriteText("lsa450");
        yield return new WaitForSeconds(GetFloatFromFile("tms00981"));
        WriteText("lsa451");
        yield return new WaitUntil(() => isMainPlaying());
        // S2111 through S2113 all loop COMP164C, so the loop carries on unchanged between these
        // steps.
        PlayLoopedAudio("COMP164C");
        Show1Button("psa219", "S2112");
    }
    IEnumerator S2112()
    {
        PlayAudio("COMP278");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00982"));
        WriteText("lsa452x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00983"));
        WriteText("lsa452x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00984"));
        WriteText("lsa453");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164C");
        Show1Button("psa220", "S2113");
    }
    /// <summary>
    /// S2113's first wait reads tms00985 and its second reads tms00987.
    /// </summary>
    IEnumerator S2113()
    {
        PlayAudio("COMP279");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00985"));
        WriteText("lsa454x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00987"));
        WriteText("lsa455x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00988"));
        WriteText("lsa455x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164C");
        Show1Button("psa221", "S2114");
    }
    /// <summary>
    /// S2114 goes back to the COMP164B loop before offering psa222.
    /// </summary>
    IEnumerator S2114()
    {
        PlayAudio("COMP280");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00989"));
        WriteText("lsa456");
        yield return new WaitForSeconds(GetFloatFromFile("tms00990"));
        WriteText("lsa457");
        yield return new WaitForSeconds(GetFloatFromFile("tms00991"));
        WriteText("lsa458");
        yield return new WaitForSeconds(GetFloatFromFile("tms00992"));
        WriteText("lsa458Cx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00993"));
        WriteText("lsa458Cx2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164B");
        Show1Button("psa222", "S2115");
    }
    IEnumerator S2115()
    {
        PlayAudio("COMP282");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00994"));
        WriteText("lsa459");
        yield return new WaitForSeconds(GetFloatFromFile("tms00995"));
        WriteText("lsa460x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00996"));
        WriteText("lsa460x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00997"));
        WriteText("lsa461");
        yield return new WaitUntil(() => isMainPlaying());
        // S2115 starts a BG clip as well as the looped clip. S2117 is the step that starts
        // DelayedStopBG.
        PlayBGAudio("COMP283F");
        PlayLoopedAudio("COMP283");
        // FIRE_DONE is stored as the string "true" and is written only after the isMainPlaying()
        // wait has finished.
        PlayerPrefs.SetString("FIRE_DONE", "true");
        // The chain moves on to S2046, a lower-numbered step, by string name. The sequence does
        // not carry on to S2116 from here.
        StartCoroutine("S2046");
    }
    /// <summary>
    /// S2116 shows its button before its single yield. yield return 0 makes the method an iterator
    /// and pauses it for one frame.
    /// </summary>
    IEnumerator S2116()
    {
        Show1Button("psa223", "S2117");
        yield return 0;
    }
    /// <summary>
    /// S2117 starts both DelayedStopBG and DelayedStopLoop by name before its first wait, so both
    /// run beside the texts.
    /// </summary>
    IEnumerator S2117()
    {
        PlayAudio("COMP284");
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00998"));
        WriteText("lsa462x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00999"));
        WriteText("lsa462x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01000"));
        WriteText("lsa463");
        yield return new WaitForSeconds(GetFloatFromFile("tms01001"));
        WriteText("lsa464");
        yield return new WaitForSeconds(GetFloatFromFile("tms01002"));
        WriteText("lsa465x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01003"));
        WriteText("lsa465x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01004"));
        WriteText("lsa465x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01005"));
        WriteText("lsa465x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01006"));
        WriteText("lsa465x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01007"));
        WriteText("lsa465x6");
        yield return new WaitForSeconds(GetFloatFromFile("tms01008"));
        WriteText("lsa465B");
        yield return new WaitForSeconds(GetFloatFromFile("tms01009"));
        WriteText("lsa465C");
        yield return new WaitForSeconds(GetFloatFromFile("tms01010"));
        WriteText("lsa465D");
        // This wait reads the key tms01010B, which comes between tms01010 and tms01011.
        yield return new WaitForSeconds(GetFloatFromFile("tms01010B"));
        WriteText("lsa466");
        yield return new WaitForSeconds(GetFloatFromFile("tms01011"));
        WriteText("lsa467x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01012"));
        WriteText("lsa467x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01014"));
        WriteText("lsa468x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01015"));
        WriteText("lsa468x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01016"));
        WriteText("lsa468x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01017"));
        WriteText("lsa469");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP286");
        Show1Button("psa224", "S2118");
    }
    /// <summary>
    /// S2118 ends by looping COMP283C and passing "S2119" as the next step name.
    /// </summary>
    IEnumerator S2118()
    {
        PlayAudio("COMP287");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01018"));
        WriteText("lsa471x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01019"));
        WriteText("lsa471x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01020"));
        WriteText("lsa472x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01021"));
        WriteText("lsa472x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01022"));
        WriteText("lsa472x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01023"));
        WriteText("lsa472x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01024"));
        WriteText("lsa473");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP283C");
        Show1Button("psa225", "S2119");
    }
}
