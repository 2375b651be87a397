/*
 * Chains Unity coroutines into a timed run of story segments. Each segment plays a voice clip and
 * writes subtitle keys at gaps read through GetFloatFromFile. It then holds until isMainPlaying()
 * returns true and shows one or two buttons; the string paired with each label key names the
 * coroutine to start next. Chapter-ending segments stop the TimeCounter and call SaveGame with a
 * resume segment. They then either wait on the local wall clock and start that segment, or pass
 * the resume time to Push or DisconnectPush, with the STAYCONNECTED preference choosing the
 * branch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System;

public partial class SoundManager : MonoBehaviour {

    //COMP289R
    IEnumerator S2119() {
        PlayAudio("COMP289");
        // DelayedStopLoop runs as its own coroutine and is not awaited, so the first subtitle wait
        // starts at the same moment as the clip.
        StartCoroutine("DelayedStopLoop");
        // The waits run one after another, so each timing key is the gap since the previous
        // subtitle; changing one shifts every later line in the segment.
        yield return new WaitForSeconds(GetFloatFromFile("tms01025"));
        WriteText("lsa474");
        yield return new WaitForSeconds(GetFloatFromFile("tms01026"));
        WriteText("lsa475x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01028"));
        WriteText("lsa476x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01029"));
        WriteText("lsa476x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01030"));
        WriteText("lsa476x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01031"));
        WriteText("lsa477");
        yield return new WaitForSeconds(GetFloatFromFile("tms01032"));
        WriteText("lsa478x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01033"));
        WriteText("lsa478x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01034"));
        WriteText("lsa479x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01035"));
        WriteText("lsa479x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01036"));
        WriteText("lsa480x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01038"));
        WriteText("lsa481x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01039"));
        WriteText("lsa481x2");
        // The choice buttons appear only once isMainPlaying() returns true, however long the
        // subtitle gaps add up to.
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("COMP283F2");
        // Both label keys are paired with S2121, so either button leads to the same segment and
        // only the label text differs.
        Show2Buttons("psa226", "S2121", "psa227", "S2121");
    }
    IEnumerator S2121() {
        // A fixed 1.5 s gap, with no clip played, comes before the next single button.
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa228", "S2122");
    }
    //COMP290R
    IEnumerator S2122() {
        PlayAudio("COMP290");
        yield return new WaitForSeconds(GetFloatFromFile("tms01040"));
        WriteText("lsa482");
        yield return new WaitForSeconds(GetFloatFromFile("tms01041"));
        WriteText("lsa483x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01043"));
        WriteText("lsa483x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01044"));
        WriteText("lsa484x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01045"));
        WriteText("lsa484x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01047"));
        WriteText("lsa484x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01048"));
        WriteText("lsa484x5");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa229", "S2123");
    }
    //COMP291
    IEnumerator S2123() {
        PlayAudio("COMP291");
        yield return new WaitForSeconds(GetFloatFromFile("tms01049"));
        WriteText("lsa486x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01050"));
        WriteText("lsa486x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01051"));
        WriteText("lsa487x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01053"));
        WriteText("lsa487x3");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa230", "S2124");
    }
    //COMP292
    IEnumerator S2124() {
        PlayAudio("COMP292");
        yield return new WaitForSeconds(GetFloatFromFile("tms01054"));
        WriteText("lsa488x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01055"));
        WriteText("lsa488x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa231", "S2125");
    }
    IEnumerator S2125() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa232", "S2126");
    }
    IEnumerator S2126() {
        PlayAudio("COMP293");
        yield return new WaitForSeconds(GetFloatFromFile("tms01056"));
        WriteText("lsa489");
        yield return new WaitForSeconds(GetFloatFromFile("tms01057"));
        WriteText("lsa490");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa233", "S2127");
    }
    //COMP294R
    IEnumerator S2127() {
        PlayAudio("COMP294");
        yield return new WaitForSeconds(GetFloatFromFile("tms01058"));
        WriteText("lsa491");
        yield return new WaitForSeconds(GetFloatFromFile("tms01059"));
        WriteText("lsa492");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa234", "S2128");
    }
    //COMP295R
    IEnumerator S2128() {
        PlayAudio("COMP295");
        yield return new WaitForSeconds(GetFloatFromFile("tms01060"));
        WriteText("lsa493x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01061"));
        WriteText("lsa493x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01062"));
        WriteText("lsa493x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01063"));
        WriteText("lsa493x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01064"));
        WriteText("lsa493x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01065"));
        WriteText("lsa493x6");
        yield return new WaitForSeconds(GetFloatFromFile("tms01066"));
        WriteText("lsa493x7");
        yield return new WaitUntil(() => isMainPlaying());
        // This is a real branch: the first label leads to S2129, which sets STAYCONNECTED, and the
        // second leads to S2131, which does not.
        Show2Buttons("psa235A", "S2129", "psa235B", "S2131");
    }//COMP296R
    IEnumerator S2129() {
        PlayAudio("COMP296");
        yield return new WaitForSeconds(GetFloatFromFile("tms01067"));
        WriteText("lsa494x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01068"));
        WriteText("lsa494x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01069"));
        WriteText("lsa494x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01070"));
        WriteText("lsa495x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01071"));
        WriteText("lsa495x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01072"));
        WriteText("lsa495x3");
        yield return new WaitUntil(() => isMainPlaying());
        // This is stored in PlayerPrefs, so it outlasts the session. S2137, S2145 and S2155 read
        // it later to choose between waiting in the app and calling DisconnectPush.
        PlayerPrefs.SetString("STAYCONNECTED", "true");
        Show1Button("psa236", "S2130");
    }
    IEnumerator S2130() {
        // The counter is paused before saving. S3000 and S3001 are the segments in this file that
        // set it back to true.
        GetComponent<TimeCounter>().counting = false;
        SaveGame("S2134");
        // The cutoff is 01:10 today and the target is 01:15. At 00:30 the resume time is 01:15 the
        // same day. At 01:12 it is 01:15 the next day, even though 01:15 today is only three
        // minutes away.
        if (DateTime.Now < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 10, 0)) {
            var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0);
            Push(resumeTime);
            // WaitUntil checks DateTime.Now once per frame, so this wait follows the device's
            // local clock rather than Unity's scaled time.
            yield return new WaitUntil(() => DateTime.Now > resumeTime);
            // S2134 is started by its string name, which lets S2135 later stop its endless idle
            // loop with StopCoroutine(idleSegment).
            StartCoroutine("S2134");
        } else {
            var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0).AddDays(1);
            Push(resumeTime);
            yield return new WaitUntil(() => DateTime.Now > resumeTime);
            StartCoroutine("S2134");
        }
        // This yield is reached only after S2134 has been started, and it ends this coroutine.
        yield return 0;
    }
    //COMP297R
    IEnumerator S2131() {
        PlayAudio("COMP297");
        yield return new WaitForSeconds(GetFloatFromFile("tms01079"));
        WriteText("lsa496x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01080"));
        WriteText("lsa496x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01081"));
        WriteText("lsa496x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01082"));
        WriteText("lsa496x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01083"));
        WriteText("lsa496x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01084"));
        WriteText("lsa496x6");
        yield return new WaitForSeconds(GetFloatFromFile("tms01085"));
        WriteText("lsa495Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01086"));
        WriteText("lsa495Dx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01087"));
        WriteText("lsa495Dx3");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa237", "S2132");
    }
    IEnumerator S2132() {
        SaveGame("S2134");
        // Same 01:10 cutoff and 01:15 target as S2130, but nothing waits in the app; the resume
        // time only goes to DisconnectPush.
        if (DateTime.Now < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 10, 0)) {
            var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0);
            DisconnectPush(resumeTime);
        } else {
            var resumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 15, 0).AddDays(1);
            DisconnectPush(resumeTime);
        }
        yield return 0;
    }
    //COMP298B
    IEnumerator S2133()
    {
        PlayAudio("COMP298B");
        yield return new WaitForSeconds(GetFloatFromFile("tms01091"));
        WriteText("lsa497x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01092"));
        WriteText("lsa497x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa238B", "S2135");
        // idleSegment is set only after the button is shown. It holds the name S2135 passes to
        // StopCoroutine, so it must match this coroutine's own name.
        idleSegment = "S2133";
        // The loop has no exit. Each pass waits 20 s, plays the S06 idle clip with two subtitle
        // keys, waits 20 s more, then plays the S05 clip with one key. Only StopCoroutine from
        // S2135 ends it.
        while (true)
        {
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
        }

    }
    IEnumerator S2134()
    {
        // This repeats S2133 but also restarts the COMP283F2 background track. S2134 is the name
        // S2130 and S2132 pass to SaveGame, and the name S2130 starts after its wait.
        PlayAudio("COMP298B");
        PlayBGAudio("COMP283F2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01091"));
        WriteText("lsa497x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01092"));
        WriteText("lsa497x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa238B", "S2135");
        idleSegment = "S2134";
        while (true)
        {
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
        }
    }
    //COMP298C
    IEnumerator S2135() {
        // Stopping is delayed until Idle.isPlaying is false, so an idle line in progress finishes
        // first. StopCoroutine with a string only stops coroutines started by that same string
        // name.
        yield return new WaitWhile(()=> Idle.isPlaying == true);
        StopCoroutine(idleSegment);
        PlayAudio("COMP298C");
        yield return new WaitForSeconds(GetFloatFromFile("tms01093"));
        WriteText("lsa497x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01094"));
        WriteText("lsa497x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01095"));
        WriteText("lsa497x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01096"));
        WriteText("lsa497x6");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa238", "S2136");
    }
    //COMP299
    IEnumerator S2136() {
        // The counter is set false here and again in S2137, which this segment always ends by
        // starting.
        GetComponent<TimeCounter>().counting = false;
        PlayAudio("COMP299");
        yield return new WaitForSeconds(GetFloatFromFile("tms01097"));
        WriteText("lsa498x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01098"));
        WriteText("lsa498x2");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S2137");
    }
    IEnumerator S2137() {
        GetComponent<TimeCounter>().counting = false;
        // Two PlayerPrefs strings pick one of four endings. WINDOWOPENED set to "true" leads to
        // S2139 after 17 minutes; otherwise the story moves on toward S3000 or S3001.
        if (PlayerPrefs.GetString("STAYCONNECTED") == "true")
        {
            if (PlayerPrefs.GetString("WINDOWOPENED") == "true")
            {
                SaveGame("S2139");
                // 1020 is 17 × 60, the same 17 minutes counted in seconds as the in-app wait
                // below.
                Push(1020);
                var resumeTime = DateTime.Now.AddMinutes(17);
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                StartCoroutine("S2139");
            } else
            {
                SaveGame("S3000");
                // 32400 is 9 × 3600. That covers the 2 hours waited here plus the 7 hours S2157
                // waits before starting S3000.
                Push(32400);
                var resumeTime = DateTime.Now.AddHours(2);
                yield return new WaitUntil(() => DateTime.Now > resumeTime);
                // The saved segment is S3000, but the in-app path goes through S2157 first and
                // reaches S3000 only after its 7-hour wait.
                StartCoroutine("S2157");
            }
        } else
        {
            if (PlayerPrefs.GetString("WINDOWOPENED") == "true")
            {
                SaveGame("S2139");
                // Without STAYCONNECTED nothing waits here; DisconnectPush gets the same 1020 as
                // the connected branch.
                DisconnectPush(1020);
            } else
            {
                SaveGame("S3001");
                // 43200 is 12 × 3600. This branch saves S3001, the variant of S3000 that does not
                // start DelayedStopLoop.
                DisconnectPush(43200);
            }
        }
        // Every branch reaches this yield, which ends the coroutine; the connected branches reach
        // it only after starting their next segment.
        yield return 0;
    }
    IEnumerator S2138()
    {
        // S2138 and S2139 form the same pair as S2133 and S2134. Only S2139, the name passed to
        // SaveGame and started by S2137, restarts the background track.
        PlayAudio("COMP300");
        yield return new WaitForSeconds(GetFloatFromFile("tms01099"));
        WriteText("lsa499x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01100"));
        WriteText("lsa499x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa238B", "S2140");
        idleSegment = "S2138";
        while (true)
        {
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
        }
    }
    IEnumerator S2139()
    {
        PlayAudio("COMP300");
        PlayBGAudio("COMP283F2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01099"));
        WriteText("lsa499x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01100"));
        WriteText("lsa499x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa238B", "S2140");
        // Recorded so S2140 can stop this loop by name, as in S2134.
        idleSegment = "S2139";
        while (true)
        {
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
        }
    }
    //COMP300B
    IEnumerator S2140()
    {
        // Same hand-off as S2135: let any idle clip finish, then stop whichever loop idleSegment
        // names before the next clip plays.
        yield return new WaitWhile(() => Idle.isPlaying == true);
        StopCoroutine(idleSegment);
        PlayAudio("COMP300B");
        yield return new WaitForSeconds(GetFloatFromFile("tms01101"));
        WriteText("lsa499Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01102"));
        WriteText("lsa499Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01103"));
        WriteText("lsa499Bx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01104"));
        WriteText("lsa499Bx4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01105"));
        WriteText("lsa499Bx5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01106"));
        WriteText("lsa499Bx6");
        yield return new WaitForSeconds(GetFloatFromFile("tms01107"));
        WriteText("lsa499Bx7");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa239", "S2141");
    }
    /// <summary>
    /// S2141 and S2143 only add a 1.5 s pause between two consecutive button prompts.
    /// </summary>
    IEnumerator S2141() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa239B", "S2142");
    }
    //COMP301L
    IEnumerator S2142()
    {
        PlayAudio("COMP301");
        yield return new WaitForSeconds(GetFloatFromFile("tms01108"));
        WriteText("lsa500x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01109"));
        WriteText("lsa500x2");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa240x1", "S2143");
    }
    IEnumerator S2143()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa240x2", "S2144");
    }
    //COMP302
    IEnumerator S2144()
    {
        PlayAudio("COMP302");
        yield return new WaitForSeconds(GetFloatFromFile("tms01110"));
        WriteText("lsa501x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01111"));
        WriteText("lsa501x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01112"));
        WriteText("lsa501x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01113"));
        WriteText("lsa501x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01114"));
        WriteText("lsa501x5");
        yield return new WaitUntil(() => isMainPlaying());
        // Started rather than awaited, so this segment ends once S2145 has begun.
        StartCoroutine("S2145");
    }
    IEnumerator S2145()
    {
        GetComponent<TimeCounter>().counting = false;
        // Both branches save S2147, so a reload resumes at the same segment whether or not the
        // player stayed connected.
        if (PlayerPrefs.GetString("STAYCONNECTED") == "true")
        {
            SaveGame("S2147");
            // 1440 is 24 × 60, matching the 24-minute in-app wait that follows.
            Push(1440);
            var resumeTime = DateTime.Now.AddMinutes(24);
            yield return new WaitUntil(() => DateTime.Now > resumeTime);
            StartCoroutine("S2147");
        } else
        {
            SaveGame("S2147");
            DisconnectPush(1440);
        }
        yield return 0;
    }
    IEnumerator S2146()
    {
        // Unlike the voiced segments, this starts a looped clip and shows its button at once
        // without waiting. S2147 is the same with the background track restarted.
        PlayLoopedAudio("COMP302B");
        Show1Button("psa240B", "S2148");
        yield return 0;
    }
    IEnumerator S2147()
    {
        PlayLoopedAudio("COMP302B");
        PlayBGAudio("COMP283F2");
        Show1Button("psa240B", "S2148");
        yield return 0;

    }
    IEnumerator S2148()
    {
        // The segment saves its own name first, so a reload at this point replays the segment.
        SaveGame("S2148");
        PlayBGAudio("COMP283F2");
        PlayAudio("COMP302C");
        StartCoroutine("DelayedStopLoop");
        // The retry button comes after a fixed 25 s, independent of the clip length. The
        // death_loop track starts only once isMainPlaying() returns true.
        yield return new WaitForSeconds(25);
        ShowRetryButton("S2149");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("death_loop");
    }
    /// <summary>
    /// S2149, the retry target, plays COMP297C and restarts the subtitle chain that then runs
    /// through S2150 to S2154.
    /// </summary>
    IEnumerator S2149()
    {
        PlayAudio("COMP297C");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01088"));
        WriteText("lsa495Ex1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01089"));
        WriteText("lsa495Ex2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01090"));
        WriteText("lsa495Ex3");
        yield return new WaitUntil(() => isMainPlaying());
        Show1Button("psa237B", "S2150");
    }
    IEnumerator S2150()
    {
        // S2150 to S2153 each wait 1.5 s and offer one button leading to the next, ending at
        // S2154.
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa237C", "S2151");
    }
    IEnumerator S2151()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa237D", "S2152");
    }
    IEnumerator S2152()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa237E", "S2153");
    }
    IEnumerator S2153()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa237F", "S2154");
    }
    IEnumerator S2154()
    {
        PlayAudio("COMP297B");
        yield return new WaitForSeconds(GetFloatFromFile("tms01073"));
        WriteText("lsa495Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01074"));
        WriteText("lsa495Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01075"));
        WriteText("lsa495Bx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01076"));
        WriteText("lsa495Bx4");
        yield return new WaitForSeconds(GetFloatFromFile("tms01077"));
        WriteText("lsa495Bx5");
        yield return new WaitForSeconds(GetFloatFromFile("tms01078"));
        WriteText("lsa495C");
        yield return new WaitUntil(() => isMainPlaying());
        // Started by name so this segment ends while S2155 handles the save and the wait.
        StartCoroutine("S2155");
    }
    IEnumerator S2155()
    {
        GetComponent<TimeCounter>().counting = false;
        if (PlayerPrefs.GetString("STAYCONNECTED") == "true")
        {
            // Only the connected branch restarts the background track before saving. S2156 later
            // stops it with DelayedStopBG.
            PlayBGAudio("COMP283F2");
            SaveGame("S3000");
            // 29940 s is 499 minutes: the 90 minutes waited here plus the 409 minutes S2156 waits
            // before starting S3000.
            Push(29940);
            var resumeTime = DateTime.Now.AddMinutes(90);
            yield return new WaitUntil(() =>  DateTime.Now > resumeTime);
            StartCoroutine("S2156");
        } else
        {
            // As in S2137, the disconnected path saves S3001 and hands 43200, which is 12 hours in
            // seconds, to DisconnectPush.
            SaveGame("S3001");
            DisconnectPush(43200);
        }
        yield return 0;
    }
    IEnumerator S2156()
    {
        GetComponent<TimeCounter>().counting = false;
        // The background is stopped and COMP298L loops for the whole 409-minute wall-clock wait.
        // S2157 is the same with a 7-hour wait.
        StartCoroutine("DelayedStopBG");
        PlayLoopedAudio("COMP298L");
        var resumeTime = DateTime.Now.AddMinutes(409);
        yield return new WaitUntil(() => DateTime.Now > resumeTime);
        StartCoroutine("S3000");
    }
    IEnumerator S2157()
    {
        GetComponent<TimeCounter>().counting = false;
        StartCoroutine("DelayedStopBG");
        PlayLoopedAudio("COMP298L");
        var resumeTime = DateTime.Now.AddHours(7);
        yield return new WaitUntil(() => DateTime.Now > resumeTime);
        StartCoroutine("S3000");
    }
    //COMP303C
    IEnumerator S3000() {
        // The counter restarts here, and the segment saves its own name, so reopening during this
        // segment replays it.
        GetComponent<TimeCounter>().counting = true;
        SaveGame("S3000");
        PlayAudio("COMP303");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01115"));
        WriteText("lsa503x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01116"));
        WriteText("lsa503x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP304");
        Show1Button("psa241", "S3002");
    }
    /// <summary>
    /// Same as S3000 apart from the saved name and the absence of DelayedStopLoop. This is the
    /// entry point for the disconnected endings of S2137 and S2155.
    /// </summary>
    IEnumerator S3001()
    {
        GetComponent<TimeCounter>().counting = true;
        SaveGame("S3001");
        PlayAudio("COMP303");
        yield return new WaitForSeconds(GetFloatFromFile("tms01115"));
        WriteText("lsa503x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01116"));
        WriteText("lsa503x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP304");
        Show1Button("psa241", "S3002");
    }
    //COMP305
    IEnumerator S3002() {
        PlayAudio("COMP305");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01117"));
        WriteText("lsa504");
        yield return new WaitForSeconds(GetFloatFromFile("tms01118"));
        WriteText("lsa505x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01119"));
        WriteText("lsa505x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01120"));
        WriteText("lsa505x3");
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip starts only after isMainPlaying() returns true, so it follows the voice
        // clip rather than overlapping it. The button then waits on top of the loop.
        PlayLoopedAudio("COMP306");
        Show1Button("psa242", "S3003");
    }
    //COMP307
    IEnumerator S3003() {
        PlayAudio("COMP307");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01121"));
        WriteText("lsa506x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01122"));
        WriteText("lsa506x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01123"));
        WriteText("lsa507");
        yield return new WaitForSeconds(GetFloatFromFile("tms01124"));
        WriteText("lsa508");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP306");
        Show1Button("psa243", "S3004");
    }
    //COMP308
    IEnumerator S3004() {
        PlayAudio("COMP308");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01125"));
        WriteText("lsa509");
        yield return new WaitForSeconds(GetFloatFromFile("tms01126"));
        WriteText("lsa510x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01127"));
        WriteText("lsa510x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP306");
        Show1Button("psa244", "S3005");
    }
    /// <summary>
    /// S3005 and S3006 each wait 1.5 s and show one button, leading on to S3007.
    /// </summary>
    IEnumerator S3005() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa245", "S3006");
    }
    IEnumerator S3006() {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa246", "S3007");
    }
}
