/*
 * Runs a chain of narrated story steps as coroutines on this SoundManager. Each step plays a clip,
 * shows text keys after delays read through GetFloatFromFile, waits for isMainPlaying() to return
 * true, starts a looped clip and offers a button naming the next step. From S1083 on, the hub
 * coroutine S1084 reads item flags kept in PlayerPrefs as the string "true" and lists
 * TaskListOption choices. Each chosen action clears the list, plays its scene, may set a flag, and
 * then restarts the hub. StartCoroutine looks methods up by name, so every step-name string must
 * match a method name exactly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Short pause step. It waits a fixed 1.5 seconds rather than a value from GetFloatFromFile,
    /// then offers one button that names S1065 as the next step.
    /// </summary>
    IEnumerator S1064()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa104", "S1065");
    }
    /// <summary>
    /// Narrated step. The clip starts first, then each text appears after its own delay, so the
    /// delays add up from the moment the clip starts.
    /// </summary>
    IEnumerator S1065()
    {

        PlayAudio("COMP109");
        // StartCoroutine with a string starts DelayedStopLoop at once, and it then runs alongside
        // this step. Nothing here waits for it to finish.
        StartCoroutine("DelayedStopLoop");

        // Each delay counts from the previous text. If tms00512 were 2 and tms00513 were 3, lsa190
        // would appear 2 seconds after the clip started and lsa191 at 5 seconds.
        yield return new WaitForSeconds(GetFloatFromFile("tms00512"));
        WriteText("lsa190");

        yield return new WaitForSeconds(GetFloatFromFile("tms00513"));
        WriteText("lsa191");

        yield return new WaitForSeconds(GetFloatFromFile("tms00514"));
        WriteText("lsa192");

        // WaitUntil checks isMainPlaying() once per frame and resumes on the first frame it
        // returns true. Until then the looped clip and the button below do not start.
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP106");
        // The button comes only after the looped clip has started, so the next step is not offered
        // while this step is still waiting.
        Show1Button("psa105", "S1066");
    }
    IEnumerator S1066()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa105B", "S1067");
    }
    IEnumerator S1067()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa106", "S1068");
    }
    /// <summary>
    /// Single-text narration: one delay and one text, then the same wait, loop and button ending as
    /// S1065.
    /// </summary>
    IEnumerator S1068()
    {

        PlayAudio("COMP110");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00515"));
        WriteText("lsa193");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP106");
        Show1Button("psa107", "S1069");
    }
    /// <summary>
    /// Same shape as S1068, but afterwards it loops COMP083 instead of COMP106.
    /// </summary>
    IEnumerator S1069()
    {

        PlayAudio("COMP111");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00516"));
        WriteText("lsa194");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP083");
        Show1Button("psa108", "S1070");
    }
    IEnumerator S1070()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa109", "S1071");
    }
    IEnumerator S1071()
    {

        PlayAudio("COMP112");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00517"));
        WriteText("lsa194B");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP106");
        Show1Button("psa110", "S1072");
    }
    IEnumerator S1072()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa110B", "S1073");
    }
    IEnumerator S1073()
    {

        PlayAudio("COMP113");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00518"));
        WriteText("lsa195x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00519"));
        WriteText("lsa195x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP106");
        Show1Button("psa111", "S1074");
    }
    /// <summary>
    /// S1074 to S1077 are four fixed 1.5-second pause steps, linked only through their buttons.
    /// </summary>
    IEnumerator S1074()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa112", "S1075");
    }
    IEnumerator S1075()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa113", "S1076");
    }
    IEnumerator S1076()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa114", "S1077");
    }
    IEnumerator S1077()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa115", "S1078");
    }
    IEnumerator S1078()
    {
        // SaveGame receives this step's own name before anything plays. S2000 does the same at its
        // start.
        SaveGame("S1078");

        PlayAudio("COMP114");
        StartCoroutine("DelayedStopLoop");
        // This is the only step in this file that also starts DelayedStopBG, besides
        // DelayedStopLoop.
        StartCoroutine("DelayedStopBG");

        // Six timed texts follow, so the last one appears after the sum of tms00520 to tms00525.
        yield return new WaitForSeconds(GetFloatFromFile("tms00520"));
        WriteText("lsa195B");

        yield return new WaitForSeconds(GetFloatFromFile("tms00521"));
        WriteText("lsa196");

        yield return new WaitForSeconds(GetFloatFromFile("tms00522"));
        WriteText("lsa197");

        yield return new WaitForSeconds(GetFloatFromFile("tms00523"));
        WriteText("lsa198");

        yield return new WaitForSeconds(GetFloatFromFile("tms00524"));
        WriteText("lsa199x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00525"));
        WriteText("lsa199x2");

        yield return new WaitUntil(() => isMainPlaying());
        // From here the loop changes from step to step (COMP115, then COMP115B, then COMP115C)
        // instead of returning to COMP106.
        PlayLoopedAudio("COMP115");
        Show1Button("psa116", "S1079");
    }
    IEnumerator S1079()
    {

        PlayAudio("COMP116");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00526"));
        WriteText("lsa200");

        yield return new WaitForSeconds(GetFloatFromFile("tms00527"));
        WriteText("lsa201");

        yield return new WaitForSeconds(GetFloatFromFile("tms00528"));
        WriteText("lsa202");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP115B");
        Show1Button("psa117", "S1080");
    }
    IEnumerator S1080()
    {

        PlayAudio("COMP117");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00529"));
        WriteText("lsa203x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00530"));
        WriteText("lsa203x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00531"));
        WriteText("lsa204");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP115C");
        Show1Button("psa118", "S1081");
    }
    /// <summary>
    /// Nine texts in turn, each delay counted from the one before. The final loop stays COMP115C,
    /// as in S1080.
    /// </summary>
    IEnumerator S1081()
    {

        PlayAudio("COMP118");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00532"));
        WriteText("lsa205x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00533"));
        WriteText("lsa205x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00534"));
        WriteText("lsa206");

        yield return new WaitForSeconds(GetFloatFromFile("tms00535"));
        WriteText("lsa207x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00536"));
        WriteText("lsa207x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00537"));
        WriteText("lsa207x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00538"));
        WriteText("lsa207x4");

        yield return new WaitForSeconds(GetFloatFromFile("tms00539"));
        WriteText("lsa207x5");

        yield return new WaitForSeconds(GetFloatFromFile("tms00540"));
        WriteText("lsa207x6");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP115C");
        Show1Button("psa119", "S1082");
    }

    IEnumerator S1082()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa120", "S1083");
    }
    /// <summary>
    /// Last linear step before the cabin hub. Unlike the steps above, it ends without a button.
    /// </summary>
    IEnumerator S1083()
    {

        PlayAudio("COMP119");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00541"));
        WriteText("lsa208");

        yield return new WaitForSeconds(GetFloatFromFile("tms00542"));
        WriteText("lsa209");

        yield return new WaitForSeconds(GetFloatFromFile("tms00543"));
        WriteText("lsa210x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00544"));
        WriteText("lsa210x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00545"));
        WriteText("lsa210x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00546"));
        WriteText("lsa210x4");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP120");

        // CABINVISITED is written before the hub runs. From here, choices come from TaskListOption
        // entries instead of Show1Button.
        PlayerPrefs.SetString("CABINVISITED", "true");
        StartCoroutine("S1084");
    }
    /// <summary>
    /// Hub of the cabin scene. S1089, S1090, S1091, S1094, S1097, S1099, S1101 and S1102 all end by
    /// restarting it, so it re-reads the flags after each change. It picks S1086 only when
    /// GASMASKTAKEN and CANDLETAKEN are both "true"; otherwise it picks S1085.
    /// </summary>
    IEnumerator S1084()
    {
        // For a missing key, GetString returns its default value, not "true", so an unset flag
        // counts as not done. The comparison is an exact, case-sensitive string match.
        if (PlayerPrefs.GetString("GASMASKTAKEN") == "true" && PlayerPrefs.GetString("CANDLETAKEN") == "true")
        {
            StartCoroutine("S1086");
        }
        else
        {
            StartCoroutine("S1085");
        }

        // The branching above runs at once when the coroutine starts. yield return 0 only makes
        // the method an iterator, which then finishes one frame later.
        yield return 0;
    }

    /// <summary>
    /// First-stage menu, reached while the gas mask or the candle is still missing, so at least one
    /// of those two options is always listed. Each item is offered only while its flag is not
    /// "true".
    /// </summary>
    IEnumerator S1085()
    {

        if (PlayerPrefs.GetString("KEYTAKEN") != "true")
        {
            TaskListOption("TAKE KEYS", "S1087");
        }

        if (PlayerPrefs.GetString("CANDLETAKEN") != "true")
        {
            TaskListOption("TAKE CANDLE", "S1092");
        }

        if (PlayerPrefs.GetString("CROWBARTAKEN") != "true")
        {
            TaskListOption("TAKE CROWBAR", "S1095");
        }

        if (PlayerPrefs.GetString("GASMASKTAKEN") != "true")
        {
            TaskListOption("TAKE GAS MASK", "S1098");
        }

        yield return 0;
    }

    /// <summary>
    /// Second-stage menu, reached once the gas mask and candle are both taken, so neither is
    /// offered here. The crowbar slot shows TAKE until CROWBARTAKEN is "true", then USE until
    /// CROWBARUSED is "true", and after that nothing.
    /// </summary>
    IEnumerator S1086()
    {

        if (PlayerPrefs.GetString("KEYTAKEN") != "true")
        {
            TaskListOption("TAKE KEYS", "S1087");
        }

        if (PlayerPrefs.GetString("CROWBARTAKEN") != "true")
        {
            TaskListOption("TAKE CROWBAR", "S1095");
        }
        else if (PlayerPrefs.GetString("CROWBARTAKEN") == "true" && PlayerPrefs.GetString("CROWBARUSED") != "true")
        {
            TaskListOption("USE CROWBAR", "S1100");
        }
        // EXAMINE LIVING ROOM starts the chain from S1103, which sets CABINEXAMINED only at its
        // end, in S1109.
        if (PlayerPrefs.GetString("CABINEXAMINED") != "true")
        {
            TaskListOption("EXAMINE LIVING ROOM", "S1103");
        }

        // GO TO FORK leads to S1006 and stays listed until GOEAST_DONE is "true".
        if (PlayerPrefs.GetString("GOEAST_DONE") != "true")
        {
            TaskListOption("GO TO FORK", "S1006");
        }

        yield return 0;
    }

    /// <summary>
    /// Take-keys action. It shows a button for S1088, which decides which scene plays. The task
    /// list stays as it is until that scene clears it.
    /// </summary>
    IEnumerator S1087()
    {

        Show1Button("psa121", "S1088");
        yield return 0;
    }

    /// <summary>
    /// The three branches cover every combination of the two flags, so exactly one scene starts.
    /// For example, GASMASKTAKEN "true" with CANDLETAKEN unset gives S1090, which sets nothing, so
    /// KEYTAKEN stays unset and the hub offers TAKE KEYS again. Only S1091, reached when both flags
    /// are "true", takes the keys.
    /// </summary>
    IEnumerator S1088()
    {


        if (PlayerPrefs.GetString("GASMASKTAKEN") != "true")
        {
            StartCoroutine("S1089");
        }
        else if (PlayerPrefs.GetString("GASMASKTAKEN") == "true" && PlayerPrefs.GetString("CANDLETAKEN") != "true")
        {
            StartCoroutine("S1090");
        }
        else if (PlayerPrefs.GetString("GASMASKTAKEN") == "true" && PlayerPrefs.GetString("CANDLETAKEN") == "true")
        {
            StartCoroutine("S1091");
        }

        yield return 0;
    }

    /// <summary>
    /// Shared scene for keys, candle and crowbar while the gas mask is missing. It sets no flag, so
    /// the chosen item is still on offer when the hub runs again.
    /// </summary>
    IEnumerator S1089()
    {

        // Clears the hub's options before the scene plays. The S1084 call at the end lists them
        // again from the flags.
        ClearTaskList();
        PlayAudio("COMP121");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00548"));
        WriteText("lsa211x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00549"));
        WriteText("lsa211x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00550"));
        WriteText("lsa212");

        yield return new WaitForSeconds(GetFloatFromFile("tms00551"));
        WriteText("lsa212B");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP120");

        StartCoroutine("S1084");
    }
    /// <summary>
    /// Shared scene for keys and crowbar when the gas mask is taken but the candle is not. Like
    /// S1089, it sets no flag.
    /// </summary>
    IEnumerator S1090()
    {

        ClearTaskList();
        PlayAudio("COMP124");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00558"));
        WriteText("lsa220x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00559"));
        WriteText("lsa220x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00560"));
        WriteText("lsa221");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP120");

        StartCoroutine("S1084");
    }
    /// <summary>
    /// Key scene, reached from S1088 only when the gas mask and candle are both taken.
    /// </summary>
    IEnumerator S1091()
    {

        ClearTaskList();
        PlayAudio("COMP129");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00573"));
        WriteText("lsa229x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00574"));
        WriteText("lsa229x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        // KEYTAKEN must be written before S1084 starts, because the hub reads the flags as it
        // starts and would otherwise offer TAKE KEYS again.
        PlayerPrefs.SetString("KEYTAKEN", "true");
        StartCoroutine("S1084");
    }

    IEnumerator S1092()
    {

        Show1Button("psa122", "S1093");
        yield return 0;
    }

    /// <summary>
    /// The candle needs only the gas mask. Without it, S1089 plays; with it, S1094 takes the
    /// candle. That is why two branches are enough here.
    /// </summary>
    IEnumerator S1093()
    {


        if (PlayerPrefs.GetString("GASMASKTAKEN") != "true")
        {
            StartCoroutine("S1089");
        }
        else
        {
            StartCoroutine("S1094");
        }

        yield return 0;
    }

    IEnumerator S1094()
    {

        ClearTaskList();
        PlayAudio("COMP125");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00561"));
        WriteText("lsa224x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00562"));
        WriteText("lsa224x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00563"));
        WriteText("lsa225");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        // Setting CANDLETAKEN while GASMASKTAKEN is already "true" makes the next S1084 switch
        // from S1085 to S1086.
        PlayerPrefs.SetString("CANDLETAKEN", "true");
        StartCoroutine("S1084");
    }

    IEnumerator S1095()
    {

        Show1Button("psa125", "S1096");
        yield return 0;
    }

    /// <summary>
    /// Same gating as S1088 for the keys, ending in S1097 when both the gas mask and the candle are
    /// taken.
    /// </summary>
    IEnumerator S1096()
    {


        if (PlayerPrefs.GetString("GASMASKTAKEN") != "true")
        {
            StartCoroutine("S1089");
        }
        else if (PlayerPrefs.GetString("GASMASKTAKEN") == "true" && PlayerPrefs.GetString("CANDLETAKEN") != "true")
        {
            StartCoroutine("S1090");
        }
        else if (PlayerPrefs.GetString("GASMASKTAKEN") == "true" && PlayerPrefs.GetString("CANDLETAKEN") == "true")
        {
            StartCoroutine("S1097");
        }

        yield return 0;
    }

    IEnumerator S1097()
    {
        ClearTaskList();
        PlayAudio("COMP126");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00564"));
        WriteText("lsa225Bx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00565"));
        WriteText("lsa225Bx2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00566"));
        WriteText("lsa225Bx3");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        // Once CROWBARTAKEN is "true", S1086 shows USE CROWBAR in place of TAKE CROWBAR.
        PlayerPrefs.SetString("CROWBARTAKEN", "true");
        StartCoroutine("S1084");
    }


    /// <summary>
    /// The gas-mask action has no precondition. Its button leads straight to S1099, which sets
    /// GASMASKTAKEN at its end.
    /// </summary>
    IEnumerator S1098()
    {

        Show1Button("psa124", "S1099");
        yield return 0;
    }

    IEnumerator S1099()
    {
        ClearTaskList();
        PlayAudio("COMP122");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00552"));
        WriteText("lsa217x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00553"));
        WriteText("lsa217x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00554"));
        WriteText("lsa218x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00555"));
        WriteText("lsa218x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00556"));
        WriteText("lsa218x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00557"));
        WriteText("lsa219");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        // With GASMASKTAKEN now "true", later key, candle and crowbar choices no longer lead to
        // S1089. If the candle was already taken, the hub switches to S1086.
        PlayerPrefs.SetString("GASMASKTAKEN", "true");
        StartCoroutine("S1084");
    }

    IEnumerator S1100()
    {
        // Two choices: the psa127E button leads to S1102 and the psa127D button leads to S1101.
        // Both end by setting CROWBARUSED, which removes USE CROWBAR from the next menu.
        Show2Buttons("psa127E", "S1102", "psa127D", "S1101");
        yield return 0;
    }

    IEnumerator S1101()
    {
        ClearTaskList();
        PlayAudio("COMP127");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00567"));
        WriteText("lsa226x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00568"));
        WriteText("lsa226x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        PlayerPrefs.SetString("CROWBARUSED", "true");
        StartCoroutine("S1084");
    }

    IEnumerator S1102()
    {
        ClearTaskList();
        PlayAudio("COMP128");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00569"));
        WriteText("lsa227x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00570"));
        WriteText("lsa227x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00571"));
        WriteText("lsa228x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00572"));
        WriteText("lsa228x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        // Only this branch sets WINDOWOPENED. Both flags are written before the hub restarts.
        PlayerPrefs.SetString("WINDOWOPENED", "true");
        PlayerPrefs.SetString("CROWBARUSED", "true");

        StartCoroutine("S1084");
    }

    /// <summary>
    /// Examine chain: S1103 to S1109 follow one another through buttons and do not return to the
    /// hub.
    /// </summary>
    IEnumerator S1103()
    {

        Show1Button("psa146B", "S1104");
        yield return 0;
    }

    IEnumerator S1104()
    {

        // The hub's options are cleared here, at the start of the chain. S1105 to S1108 do not
        // touch the task list.
        ClearTaskList();
        PlayAudio("COMP154");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00620"));
        WriteText("lsa262x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00621"));
        WriteText("lsa262x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00622"));
        WriteText("lsa263");

        yield return new WaitForSeconds(GetFloatFromFile("tms00623"));
        WriteText("lsa263Bx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00624"));
        WriteText("lsa263Bx2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00625"));
        WriteText("lsa263Bx3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00626"));
        WriteText("lsa264x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00627"));
        WriteText("lsa264x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00628"));
        WriteText("lsa264x3");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP123");
        Show1Button("psa148", "S1105");
    }

    IEnumerator S1105()
    {
        PlayAudio("COMP156");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00629"));
        WriteText("lsa265x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00630"));
        WriteText("lsa265x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00631"));
        WriteText("lsa252x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00632"));
        WriteText("lsa266x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00633"));
        WriteText("lsa266x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00634"));
        WriteText("lsa266x3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00635"));
        WriteText("lsa267x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00636"));
        WriteText("lsa267x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00637"));
        WriteText("lsa268");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP158");
        Show1Button("psa148B", "S1106");
    }

    /// <summary>
    /// Fixed 1.5-second pause between two narrated steps of the examine chain.
    /// </summary>
    IEnumerator S1106()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa149", "S1107");
    }

    IEnumerator S1107()
    {
        PlayAudio("COMP159");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00638"));
        WriteText("lsa269x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00639"));
        WriteText("lsa269x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00640"));
        WriteText("lsa270x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00641"));
        WriteText("lsa270x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00642"));
        WriteText("lsa271");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP158");
        Show1Button("psa150", "S1108");
    }

    IEnumerator S1108()
    {
        PlayAudio("COMP160");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00643"));
        WriteText("lsa272");

        yield return new WaitForSeconds(GetFloatFromFile("tms00644"));
        WriteText("lsa273x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00645"));
        WriteText("lsa273x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00646"));
        WriteText("lsa274x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00647"));
        WriteText("lsa274x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP158B");
        Show1Button("psa151", "S1109");
    }

    /// <summary>
    /// End of the cabin scene. It marks the room examined and also sets CROWBARTAKEN and KEYTAKEN
    /// to "true", whatever was taken before.
    /// </summary>
    IEnumerator S1109()
    {

        PlayerPrefs.SetString("CABINEXAMINED", "true");
        PlayerPrefs.SetString("CROWBARTAKEN", "true");
        PlayerPrefs.SetString("KEYTAKEN", "true");

        // Saves under the name S2000 rather than this step's own name, then calls DisconnectPush
        // with its argument as it stands. This step starts no further coroutine.
        SaveGame("S2000");
        DisconnectPush(9000);
        yield return 0;
    }

    /// <summary>
    /// Saves again under its own name before its clip plays, the same name S1109 saved.
    /// </summary>
    IEnumerator S2000()
    {
        SaveGame("S2000");
        PlayAudio("COMP161");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms00648"));
        WriteText("lsa275");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP158");
        Show1Button("psa152", "S2001");

    }

    IEnumerator S2001()
    {
        PlayAudio("COMP162");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00649"));
        WriteText("lsa276");

        yield return new WaitForSeconds(GetFloatFromFile("tms00650"));
        WriteText("lsa277");

        yield return new WaitForSeconds(GetFloatFromFile("tms00651"));
        WriteText("lsa278x1");

        yield return new WaitUntil(() => isMainPlaying());
        // The loop switches to COMP164, and S2002 keeps it.
        PlayLoopedAudio("COMP164");
        Show1Button("psa153", "S2002");
    }

    /// <summary>
    /// Longest narration in this file: twenty-three timed texts, each delay counted from the
    /// previous one, so the last text appears after the sum of tms00653 to tms00675.
    /// </summary>
    IEnumerator S2002()
    {
        PlayAudio("COMP165");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00653"));
        WriteText("lsa279x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00654"));
        WriteText("lsa279x2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00655"));
        WriteText("lsa279Bx1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00656"));
        WriteText("lsa279Bx2");

        yield return new WaitForSeconds(GetFloatFromFile("tms00657"));
        WriteText("lsa279Bx3");

        yield return new WaitForSeconds(GetFloatFromFile("tms00658"));
        WriteText("lsa279Bx4");

        yield return new WaitForSeconds(GetFloatFromFile("tms00659"));
        WriteText("lsa279Bx5");

        yield return new WaitForSeconds(GetFloatFromFile("tms00660"));
        WriteText("lsa279Bx6");

        yield return new WaitForSeconds(GetFloatFromFile("tms00661"));
        WriteText("lsa279Bx7");

        yield return new WaitForSeconds(GetFloatFromFile("tms00662"));
        WriteText("lsa279Bx8");

        yield return new WaitForSeconds(GetFloatFromFile("tms00663"));
        WriteText("lsa279Bx9");

        yield return new WaitForSeconds(GetFloatFromFile("tms00664"));
        WriteText("lsa279Bx10");

        yield return new WaitForSeconds(GetFloatFromFile("tms00665"));
        WriteText("lsa279Bx11");

        yield return new WaitForSeconds(GetFloatFromFile("tms00666"));
        WriteText("lsa279Bx12");

        yield return new WaitForSeconds(GetFloatFromFile("tms00667"));
        WriteText("lsa279Bx13");

        yield return new WaitForSeconds(GetFloatFromFile("tms00668"));
        WriteText("lsa279Bx14");

        yield return new WaitForSeconds(GetFloatFromFile("tms00669"));
        WriteText("lsa279Bx15");

        yield return new WaitForSeconds(GetFloatFromFile("tms00670"));
        WriteText("lsa279Bx16");

        yield return new WaitForSeconds(GetFloatFromFile("tms00671"));
        WriteText("lsa279Bx17");

        yield return new WaitForSeconds(GetFloatFromFile("tms00672"));
        WriteText("lsa279Bx18");

        yield return new WaitForSeconds(GetFloatFromFile("tms00673"));
        WriteText("lsa279Bx19");

        yield return new WaitForSeconds(GetFloatFromFile("tms00674"));
        WriteText("lsa280x1");

        yield return new WaitForSeconds(GetFloatFromFile("tms00675"));
        WriteText("lsa280x2");

        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Hands over to S2003 directly once the loop has started, with no button in between.
        StartCoroutine("S2003");
    }

}
