/*
 * Plays one stretch of a branching audio story as a chain of Unity coroutines named S0047 to
 * S0081. A typical step starts a main clip, shows subtitle keys one at a time after delays looked
 * up by key through GetFloatFromFile, waits on isMainPlaying, then starts a looped clip and shows
 * buttons or task-list options that carry the name of the next step. Steps are linked only by
 * these name strings and by StartCoroutine and StopCoroutine with string names, so renaming a
 * method breaks the chain with no compile error. Progress flags are kept in PlayerPrefs as the
 * string "true", and SaveGame is given the step to resume from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour {

    /// <summary>
    /// Each delay counts from the previous subtitle, not from the clip start. If the three keys
    /// read 2, 1.5 and 3 seconds, the lines appear 2, 3.5 and 6.5 seconds after COMP044T5 starts.
    /// </summary>
    IEnumerator S0047() { //carlock1  + SAVE'S
        PlayAudio("COMP044T5");
        // DelayedStopLoop is started by its string name right after the new main clip, as in most
        // steps here. Each call starts another running instance of it rather than resetting one.
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile ("tms00213"));
        WriteText("lsa094T11x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00214"));
        WriteText ("lsa094T11x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00215"));
        WriteText ("lsa094T11x3");

        // The subtitle waits all run before this check, so the looped clip and button never appear
        // before the last subtitle, even if isMainPlaying() turns true earlier.
        yield return new WaitUntil(() => isMainPlaying());

        PlayLoopedAudio("COMP044DC");
        // Show1Button takes a text key and the name of the step to run next. Here the chain goes
        // on to S0048.
        Show1Button ("psa032T5", "S0048");
    }
    IEnumerator S0048() {//carlock1a
        PlayAudio("COMP044T6");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00216"));
        WriteText ("lsa094T12");


        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044DC");
        // All three buttons name the same step, S0049, and this step records none of them, so the
        // choice changes nothing that the code here reads later.
        Show3Buttons ("psa032T6A", "S0049", "psa032T6B", "S0049", "psa032T6C", "S0049");
    }
    IEnumerator S0049() {//carlock1ax
        PlayAudio("COMP044T7");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00217"));
        WriteText ("lsa094T13x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00218"));
        WriteText ("lsa094T13x2");
        yield return new WaitForSeconds(GetFloatFromFile ("tms00220"));
        WriteText ("lsa094T13x4");


        // This step shows no button. It saves with S0050 as the resume step and then calls
        // DisconnectPush, so nothing here starts the next step directly.
        yield return new WaitUntil(() => isMainPlaying());
        //AUTOSAVE
        SaveGame("S0050");
        DisconnectPush (960);//16 WMTN
    }
    IEnumerator S0050() {//carlock2
        PlayBGAudio("WINDLOOP01");
        // Unlike the narrated steps, this pause is a fixed 6 seconds rather than a timing key, and
        // the only audio change is the WINDLOOP01 background.
        yield return new WaitForSeconds (6);
        Show1Button ("psa032T7", "S0051");
    }
    IEnumerator S0051() {//carlock3
        // S0051 changes no audio. It only waits and offers the button for S0052.
        yield return new WaitForSeconds(6);
        Show1Button ("psa032T8", "S0052");
    }
    IEnumerator S0052() {//carexamin?
        PlayAudio("COMP044T8");
        StartCoroutine("DelayedStopLoop");
        // Three subtitle groups, T15, T16 and T17, run off the single clip COMP044T8. The eight
        // delays therefore add up along that one clip.
        yield return new WaitForSeconds (GetFloatFromFile ("tms00221")); //x1
        WriteText ("lsa094T15x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00222")); //x2
        WriteText ("lsa094T15x2");

        yield return new WaitForSeconds(GetFloatFromFile ("tms00223")); //x1
        WriteText ("lsa094T16x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00225")); //x2
        WriteText ("lsa094T16x2");

        yield return new WaitForSeconds (GetFloatFromFile ("tms00226")); //x1
        WriteText ("lsa094T17x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00227")); //x2
        WriteText ("lsa094T17x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00228")); //x3
        WriteText ("lsa094T17x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00229")); //x4
        WriteText ("lsa094T17x4");



        yield return new WaitUntil(() => isMainPlaying());
        // From this step to S0055 the loop between steps is COMP044D, where S0047 and S0048 use
        // COMP044DC.
        PlayLoopedAudio("COMP044D");

        // Both buttons lead to S0053.
        Show2Buttons ("psa032T9A", "S0053", "psa032T9B", "S0053");
    }
    IEnumerator S0053() {//carexzminx
        PlayAudio("COMP044T9");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00230"));
        WriteText ("lsa094T18x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00231"));
        WriteText ("lsa094T18x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00232"));
        WriteText ("lsa094T19");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00233"));
        WriteText ("lsa094T20x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00234"));
        WriteText ("lsa094T20x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044D");
        Show1Button ("psa032T10", "S0054");
    }
    IEnumerator S0054() {//experiment1 elevatwindow
        // This is the same pattern as S0052 with one subtitle group of seven lines. The button
        // then leads to the code-choice step S0055.
        PlayAudio("COMP044T10");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00236"));
        WriteText ("lsa094T21x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00237"));
        WriteText ("lsa094T21x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00238")); //x3
        WriteText ("lsa094T21x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00239"));
        WriteText ("lsa094T21x4");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00240"));
        WriteText ("lsa094T21x5");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00241"));
        WriteText ("lsa094T21x6");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00242"));
        WriteText ("lsa094T21x7");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044D");
        Show1Button ("psa032T10B", "S0055");
    }
    IEnumerator S0055() {//experiment2 code choice
        PlayAudio("COMP044T11");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00243"));
        WriteText ("lsa094T22x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00244"));
        WriteText ("lsa094T22x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00245"));
        WriteText ("lsa094T22x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00246"));
        WriteText ("lsa094T23x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00247"));
        WriteText ("lsa094T23x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00248")); //x3
        WriteText ("lsa094T23x3");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044D");
        // Each of the four buttons leads to a different code-phrase step, S0056 to S0059.
        // Meanwhile this coroutine keeps running the idle loop below.
        Show4Buttons ("psa032T11A", "S0056", "psa032T11B", "S0057", "psa032T11C", "S0058", "psa032T11D", "S0059");
        // The loop never exits on its own. Every 20 seconds it alternates the idle clips IDS-S03
        // and IDS-U07 with their subtitles. It ends only through StopCoroutine("S0055") in the
        // choice steps, which by Unity's rules reaches it only if it was started with that string
        // name.
        while (true) {
            yield return new WaitForSeconds (20);
            PlayIdleAudio ("IDS-S03-woods1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl036"));
            WriteText ("ids-S03");
            yield return new WaitForSeconds (20);
            PlayIdleAudio ("IDS-U07-woods1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl053"));
            WriteText ("ids-U07x1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl054"));
            WriteText ("ids-U07x2");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl055"));
            WriteText ("ids-U07x3");
        }
    }
    IEnumerator S0056() {//code01
        // Any idle clip is allowed to finish before the S0055 loop is stopped and the new main
        // clip starts, so the two don't play over each other.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0055");
        // The phrase stored is an audio clip name. S0061 later plays it by reading CODEPHRASE, so
        // whichever choice step runs decides what is heard there.
        PlayerPrefs.SetString("CODEPHRASE","codephrase01-woods1");



        PlayAudio("COMP044T12");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00249"));
        WriteText ("lsa094T24");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00250"));
        WriteText ("lsa094T25x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00251"));
        WriteText ("lsa094T25x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00252"));
        WriteText ("lsa094T25x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00253"));
        WriteText ("lsa094T26x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00254"));
        WriteText ("lsa094T26x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00255"));
        WriteText ("lsa094T26x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00256"));
        WriteText ("lsa094T26x4");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00257"));
        WriteText ("lsa094T27x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00258"));
        WriteText ("lsa094T27x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00259"));
        WriteText ("lsa094T28x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00260"));
        WriteText ("lsa094T29x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00261"));
        WriteText ("lsa094T29x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00262"));
        WriteText ("lsa094T29x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00263")); //x4
        WriteText ("lsa094T29x4");

        yield return new WaitUntil(() => isMainPlaying());
        // All four code-phrase steps end by starting S0060 by name.
        StartCoroutine("S0060");
    }
    IEnumerator S0057() {//code02
        // The order is the same as in S0056: wait for idle audio, stop the S0055 loop, then store
        // this choice's phrase.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0055");
        PlayerPrefs.SetString("CODEPHRASE","codephrase02-woods1");



        PlayAudio("COMP044T13");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00264"));
        WriteText ("lsa094T31x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00265"));
        WriteText ("lsa094T31x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00266"));
        WriteText ("lsa094T32x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00267"));
        WriteText ("lsa094T33");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00268"));
        WriteText ("lsa094T34x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00269"));
        WriteText ("lsa094T34x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00270"));
        WriteText ("lsa094T34x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00271")); //x4
        WriteText ("lsa094T34x4");

        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S0060");
    }
    IEnumerator S0058() {//code03
        // This is the same stop-and-store order as S0056, with the third phrase and clip
        // COMP044T14.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0055");
        PlayerPrefs.SetString("CODEPHRASE","codephrase03-woods1");



        PlayAudio("COMP044T14");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00272"));
        WriteText ("lsa094T35x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00273"));
        WriteText ("lsa094T35x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00274"));
        WriteText ("lsa094T35x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00275"));
        WriteText ("lsa094T36x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00276"));
        WriteText ("lsa094T36x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00277"));
        WriteText ("lsa094T36x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00278"));
        WriteText ("lsa094T37x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00279"));
        WriteText ("lsa094T37x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00280"));
        WriteText ("lsa094T38x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00281"));
        WriteText ("lsa094T38x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00282"));
        WriteText ("lsa094T38x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00283")); //x4
        WriteText ("lsa094T38x4");


        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S0060");
    }
    IEnumerator S0059() {//code04
        // This is the same stop-and-store order as S0056, with the fourth phrase and clip
        // COMP044T15.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0055");
        PlayerPrefs.SetString("CODEPHRASE","codephrase04-woods1");



        PlayAudio("COMP044T15");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00284"));
        WriteText ("lsa094T39x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00285"));
        WriteText ("lsa094T39x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00286")); //x3
        WriteText ("lsa094T39x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00288"));
        WriteText ("lsa094T40");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00289"));
        WriteText ("lsa094T41x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00290"));
        WriteText ("lsa094T41x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00291"));
        WriteText ("lsa094T41x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00292")); //x4
        WriteText ("lsa094T41x4");

        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S0060");
    }
    IEnumerator S0060() {// skeletonfound
        // COMP044B starts without DelayedStopLoop, unlike most steps here. Two subtitle series,
        // lsa095 and lsa095B, run back to back off this one clip.
        PlayAudio("COMP044B");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00293"));
        WriteText ("lsa095x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00294"));
        WriteText ("lsa095x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00295"));
        WriteText ("lsa095x3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00296"));
        WriteText ("lsa095x4");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00297"));
        WriteText ("lsa095x5");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00298"));
        WriteText ("lsa095x6");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00299"));
        WriteText ("lsa095x7");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00300"));
        WriteText ("lsa095Bx1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00301"));
        WriteText ("lsa095Bx2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00302"));
        WriteText ("lsa095Bx3");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00303"));
        WriteText ("lsa095Bx4");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00304"));
        WriteText ("lsa095Bx5");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00305"));
        WriteText ("lsa095Bx6");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00307"));
        WriteText ("lsa095Bx8");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00308"));
        WriteText ("lsa095Bx9");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00309"));
        WriteText ("lsa095Bx10");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00310"));
        WriteText ("lsa095Bx11");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00311"));
        WriteText ("lsa095Bx12");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00312")); //x13
        WriteText ("lsa095Bx13");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044E");

        // A player holding either item, by KEYTAKEN or CROWBARTAKEN equal to "true", goes to
        // S0063, which skips the phrase playback and save in S0061. Both branches show the same
        // text key psa033.
        if (PlayerPrefs.GetString ("KEYTAKEN") == "true" || PlayerPrefs.GetString ("CROWBARTAKEN") == "true") {
            Show1Button ("psa033", "S0063"); //car question
        } else {
            Show1Button ("psa033", "S0061"); //car question
        }
    }
    IEnumerator S0061() {
        PlayAudio("COMP045B");
        StartCoroutine("DelayedStopLoop");
        // CARVISITED is written before the first wait, so it is stored even if this coroutine is
        // stopped during the clip.
        PlayerPrefs.SetString("CARVISITED","true");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00313"));
        WriteText ("lsa096x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00314"));
        WriteText ("lsa096x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00315"));
        WriteText ("lsa097x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00316"));
        WriteText ("lsa097x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00317"));
        WriteText ("lsa098");
        yield return new WaitUntil(() => isMainPlaying());
        // Plays the clip named by CODEPHRASE. The second isMainPlaying wait after it makes the
        // save below come after that clip as well.
        PlayAudio(PlayerPrefs.GetString("CODEPHRASE"));
        yield return new WaitUntil(() => isMainPlaying());
        // The flags are checked in order: CABINEXAMINED picks S1001, otherwise CABINVISITED picks
        // S1000, otherwise S0062. Every branch then calls DisconnectPush with 720.
        if (PlayerPrefs.GetString ("CABINEXAMINED") == "true") {
            SaveGame ("S1001");
            DisconnectPush (720);
        } else if (PlayerPrefs.GetString ("CABINVISITED") == "true") {
            SaveGame ("S1000"); //big rock front
            DisconnectPush (720); //next cig WOODS
        } else {
            SaveGame ("S0062");
            DisconnectPush (720); //next cig WOODS
        }
    }
    IEnumerator S0062() {
        // The resume step restores the WINDLOOP01 background, plays its clip and subtitles, and
        // then hands control to S0036 by name.
        PlayBGAudio("WINDLOOP01");
        PlayAudio("COMP045C");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00318"));
        WriteText ("lsa098Bx1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00319"));
        WriteText ("lsa098Bx2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00320")); //x3
        WriteText ("lsa098Bx3");

        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S0036");
    }
    IEnumerator S0063() {
        // S0063 reuses the first four timing keys and subtitles of S0061 with clip COMP045 instead
        // of COMP045B. It sets no flag and saves nothing.
        PlayAudio("COMP045");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00313"));
        WriteText ("lsa096x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00314"));
        WriteText ("lsa096x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00315"));
        WriteText ("lsa097x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00316"));
        WriteText ("lsa097x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044E");
        // Goes straight on to the car task menu, S0064.
        StartCoroutine("S0064");
    }
    IEnumerator S0064() {//carinspect
        // The list is cleared, then the step pauses 0.1 seconds before the options are rebuilt.
        // S0065 uses the same clear-then-pause order.
        ClearTaskListWOC ();
        yield return new WaitForSeconds (0.1f);
        TurnOffButtons (0);
        // Waiting for the idle clip to end keeps an idle line from being cut. Stopping S0064L
        // here, before it is restarted at the end, keeps only one idle loop running when S0064 is
        // entered again from S0065.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0064L");
        if(PlayerPrefs.GetString("KEYTAKEN") == "true") {
            TaskListOptionWOC("USE KEYS","S0065");
        }
        // The crowbar option needs CROWBARTAKEN to be "true" and CROWBARUSED not to be "true", so
        // once CROWBARUSED is "true" it no longer appears in this menu.
        if (PlayerPrefs.GetString ("CROWBARTAKEN") == "true" && PlayerPrefs.GetString ("CROWBARUSED") != "true") {
            TaskListOption ("USE CROWBAR", "S0097");
        }
        // Both labels lead to S0101. CABINVISITED changes only the text.
        if (PlayerPrefs.GetString ("CABINVISITED") == "true") {
            TaskListOption ("GO BACK TO CABIN", "S0101");
        } else {
            TaskListOption ("GO BACK TO FORK", "S0101");
        }
        // S0064L is started by its string name so that the StopCoroutine("S0064L") calls here, in
        // S0067 and in S0069 can reach it.
        StartCoroutine("S0064L");
    }
    IEnumerator S0064L() {
        // Cycles the three idle clips U04, U05 and U06 with 20-second gaps. Like the loop in
        // S0055, it never exits by itself.
        while (true) {
            yield return new WaitForSeconds (20);
            PlayIdleAudio ("IDS-U04-woods1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl048"));
            WriteText ("ids-U04");
            yield return new WaitForSeconds (20);
            PlayIdleAudio ("IDS-U05-woods1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl049"));
            WriteText ("ids-U05");
            yield return new WaitForSeconds (20);
            PlayIdleAudio ("IDS-U06-woods1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl050"));
            WriteText ("ids-U06x1");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl051"));
            WriteText ("ids-U06x2");
            yield return new WaitForSeconds (GetFloatFromFile ("tmsidl052"));
            WriteText ("ids-U06x3");
        }
    }
    IEnumerator S0065() {
        ClearTaskListWOC ();
        yield return new WaitForSeconds (0.1f);
        // Once KEYTHROWN is "true", the throw option is left out, so it is offered only while that
        // PlayerPrefs value is not set.
        if (PlayerPrefs.GetString ("KEYTHROWN") != "true") {
            TaskListOption ("THROW AT WINDOW", "S0066");
        }
        TaskListOption ("UNLOCK CAR", "S0068");
        // This option reruns S0064, which rebuilds the main menu and restarts the S0064L idle
        // loop.
        TaskListOptionWOC ("RETURN TO MAIN TASKS", "S0064");
    }
    IEnumerator S0066() {
        // S0066 only shows a confirm button. The single frame yield is what makes the method an
        // iterator usable as a coroutine.
        Show1Button ("psa127O", "S0067");
        yield return 0;
    }
    IEnumerator S0067() {//throwkey?
        ClearTaskList ();
        yield return new WaitWhile(() => Idle.isPlaying);
        // The idle loop is stopped here and not restarted by this step. It runs again only once
        // S0064 is re-entered.
        StopCoroutine("S0064L");
        PlayAudio ("IDS-N07-woods1");
        yield return new WaitForSeconds (GetFloatFromFile ("tmsidl032"));
        WriteText ("ids-N07");
        yield return new WaitUntil(() => isMainPlaying());
        // KEYTHROWN is set only after the clip, and then S0065 is rerun, so the rebuilt car menu
        // no longer offers the throw.
        PlayerPrefs.SetString ("KEYTHROWN", "true");
        StartCoroutine ("S0065"); //car task loop
    }
    IEnumerator S0068() {
        // This is the confirm step for unlocking, built the same way as S0066.
        Show1Button ("psa127N", "S0069");
        yield return 0;
    }
    IEnumerator S0069() {
        ClearTaskList ();
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S0064L");
        PlayAudio ("COMP132");
        StartCoroutine("DelayedStopLoop");
        // This step also starts DelayedStopBG, which none of the other steps here start.
        StartCoroutine("DelayedStopBG");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00577"));
        WriteText ("lsa231x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00578"));
        WriteText ("lsa231x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00579"));
        WriteText ("lsa232");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00580"));
        WriteText ("lsa233x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00581"));
        WriteText ("lsa233x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00582"));
        WriteText ("lsa234x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00583"));
        WriteText ("lsa234x2");
        yield return new WaitUntil(() => isMainPlaying());
        // From here to S0078, COMP133 is the loop played between steps.
        PlayLoopedAudio ("COMP133");
        Show1Button ("psa128", "S0070");
    }
    IEnumerator S0070() {
        PlayAudio ("COMP134");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00584"));
        WriteText ("lsa235");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00585"));
        WriteText ("lsa236");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");

        // Only CROWBARTAKEN is read here. Without the crowbar, the option uses the text key psa143
        // and leads to S0091 instead of S0071.
        if (PlayerPrefs.GetString ("CROWBARTAKEN") == "true") {
            TaskListOption ("USE CROWBAR", "S0071"); //crowbar image
        } else {
            TaskListOption ("psa143", "S0091"); //crowbar image
        }
    }
    IEnumerator S0071() {
        Show1Button ("psa128B", "S0072"); //window
        yield return 0;
    }
    IEnumerator S0072() {
        // The task-list option added by S0070 is cleared before this scene's clip starts.
        ClearTaskList ();
        PlayAudio ("COMP135");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00586"));
        WriteText ("lsa237");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00587"));
        WriteText ("lsa238x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00588"));
        WriteText ("lsa238x2");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00589"));
        WriteText ("lsa239");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00590"));
        WriteText ("lsa240");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00591"));
        WriteText ("lsa241");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");
        // The two buttons split the chain: S0074 continues in this run of steps, and S0090 leaves
        // it.
        Show2Buttons ("psa129A", "S0074", "psa129B", "S0090");
    }
    IEnumerator S0074() {
        // S0074, S0075, S0076 and S0078 share one form: clip, DelayedStopLoop, one or two
        // subtitles, COMP133 loop, one button to the next step.
        PlayAudio ("COMP136");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00592"));
        WriteText ("lsa242");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00593"));
        WriteText ("lsa243");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");
        Show1Button ("psa130", "S0075");
    }
    IEnumerator S0075() {
        PlayAudio ("COMP137");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00594"));
        WriteText ("lsa244x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00595"));
        WriteText ("lsa244x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");
        Show1Button ("psa131", "S0076");
    }
    IEnumerator S0076() {
        PlayAudio ("COMP138");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00596"));
        WriteText ("lsa245x1");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00597"));
        WriteText ("lsa245x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");
        Show1Button ("psa132", "S0077");
    }
    IEnumerator S0077() {
        // The silent steps S0077 and S0079 to S0081 each wait a fixed 1.5 seconds and then show
        // one button, moving one step forward per press.
        yield return new WaitForSeconds (1.5f);
        Show1Button ("psa133", "S0078");
    }
    IEnumerator S0078() {
        PlayAudio ("COMP139");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds (GetFloatFromFile ("tms00598"));
        WriteText ("lsa246");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio ("COMP133");
        Show1Button ("psa134", "S0079");
    }
    IEnumerator S0079() {
        yield return new WaitForSeconds (1.5f);
        Show1Button ("psa134B", "S0080");
    }
    IEnumerator S0080() {
        yield return new WaitForSeconds (1.5f);
        Show1Button ("psa134C", "S0081");
    }
    IEnumerator S0081() {//furball1
        // The last step here hands off to S0082.
        yield return new WaitForSeconds (1.5f);
        Show1Button ("psa135", "S0082");
    }


}
