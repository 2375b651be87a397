/*
 * Runs one branching stretch of an audio story as a chain of Unity coroutines, each started by
 * name. S2003 is a hub that lists the unfinished tasks and loops idle lines. Each task leads
 * through buttons to scene coroutines that play a clip, write its text lines after delays read by
 * key from a file, then show the next buttons or restart the hub. Progress is kept as PlayerPrefs
 * strings set to "true", which the hub reads to choose which tasks to list and when to hand over
 * to S2044. The TEAPOTTAKEN flag, set on only one kitchen choice, later decides which of two
 * outcomes S2030 and S2037 start, and S2028 sends the player to S2030 if no button is pressed
 * within five seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Hub for the cabin. Every scene that returns here restarts it, and it rebuilds the task list
    /// from PlayerPrefs on each start, so a task drops out once its flag reads "true".
    /// </summary>
    IEnumerator S2003()
    {
        // Only these five flags are checked; BALCONYEXAMINED and WOODSLISTENED are not among them.
        // PlayerPrefs.GetString returns an empty string for a missing key, so a flag that was
        // never set fails this test just like one set to any other value.
        if (PlayerPrefs.GetString("KITCHENEXAMINED") == "true" && PlayerPrefs.GetString("BATHROOMEXAMINED") == "true" && PlayerPrefs.GetString("STOREROOMEXAMINED") == "true" && PlayerPrefs.GetString("GOEAST_DONE") == "true" && PlayerPrefs.GetString("CREEKDONE") == "true")
        {
            // Hands control to S2044 and stops the hub by name, so its idle loop below does not
            // keep running alongside the next segment.
            StartCoroutine("S2044");
            StopCoroutine("S2003");
        }
        // The second argument names the coroutine the option starts, so each option runs a short
        // entry coroutine such as S2004 rather than the scene itself.
        if(PlayerPrefs.GetString("KITCHENEXAMINED") != "true"){TaskListOption("EXAMINE KITCHEN","S2004");}
        if (PlayerPrefs.GetString("BATHROOMEXAMINED") != "true") { TaskListOption("EXAMINE BATHROOM", "S2009"); }
        if (PlayerPrefs.GetString("STOREROOMEXAMINED") != "true") { TaskListOption("EXAMINE STOREROOM", "S2011"); }
        // The balcony is offered only once the kitchen is done, and the next two options chain on
        // from it: the woods need BALCONYEXAMINED, and the stream needs WOODSLISTENED.
        if (PlayerPrefs.GetString("BALCONYEXAMINED") != "true" && PlayerPrefs.GetString("KITCHENEXAMINED") == "true") { TaskListOption("GO ON BALCONY", "S2013"); }
        if (PlayerPrefs.GetString("BALCONYEXAMINED") == "true" && PlayerPrefs.GetString("WOODSLISTENED") != "true") { TaskListOption("LISTEN TO WOODS", "S2041"); }
        if (PlayerPrefs.GetString("WOODSLISTENED") == "true" && PlayerPrefs.GetString("CREEKDONE") != "true") { TaskListOption("GO TO STREAM", "S2043"); }
        // The fork option leads to S1008. It is not gated by any other flag, so it stays listed
        // from the first pass until GOEAST_DONE reads "true".
        if (PlayerPrefs.GetString("GOEAST_DONE") != "true") { TaskListOption("GO TO FORK", "S1008"); }
        // Idle loop. Each line waits 20 s of silence, plays an idle clip, then writes its text
        // after a delay read from the file. One pass is therefore four 20 s gaps, 80 s in all,
        // plus five read delays. It runs until a scene stops S2003 by name.
        while (true)
        {
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S03-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-H06-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl021"));
            WriteText("ids-H06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl022"));
            WriteText("ids-H06x2");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-H07-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl023"));
            WriteText("ids-H07");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-U02-cabin1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl045"));
            WriteText("ids-U02x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl046"));
            WriteText("ids-U02x2");
        }
    }

    /// <summary>
    /// Task entry points like this one only show a confirm button. Yielding 0 ends the coroutine
    /// after one frame, while the hub keeps looping until the confirmed scene stops it.
    /// </summary>
    IEnumerator S2004()
    {
        Show1Button("psa153B", "S2005");
        yield return 0;
    }

    IEnumerator S2005()
    {
        // The list is cleared first so no second task can be picked while the scene waits for the
        // current idle clip to finish.
        ClearTaskList();
        // Waiting on Idle.isPlaying keeps the scene from starting over an idle line. The hub is
        // stopped only after that, so its loop cannot begin another idle clip once COMP166 is
        // playing.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2003");
        PlayAudio("COMP166");
        StartCoroutine("DelayedStopLoop");
        // Each wait counts from the previous text, so the delays add up. For example, lsa282x1
        // appears tms00676 + tms00677 + tms00678 seconds after COMP166 starts.
        yield return new WaitForSeconds(GetFloatFromFile("tms00676"));
        WriteText("lsa281x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00677"));
        WriteText("lsa281x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00678"));
        WriteText("lsa282x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00679"));
        WriteText("lsa282x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00680"));
        WriteText("lsa283x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00681"));
        WriteText("lsa283x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00682"));
        WriteText("lsa285x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00683"));
        WriteText("lsa285x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00684"));
        WriteText("lsa285x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00685"));
        WriteText("lsa285x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00686"));
        WriteText("lsa286");
        yield return new WaitForSeconds(GetFloatFromFile("tms00687"));
        WriteText("lsa287");
        // Waits until isMainPlaying() returns true, then swaps in the looped COMP164 track and
        // offers the next button. Every scene in this class closes with the same three steps.
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        Show1Button("psa154", "S2006");

    }

    IEnumerator S2006()
    {
        PlayAudio("COMP169");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00688"));
        WriteText("lsa288x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00689"));
        WriteText("lsa288x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00690"));
        WriteText("lsa288x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00691"));
        WriteText("lsa288x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00692"));
        WriteText("lsa289");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Both choices end with the same text, lsa290, but only S2007 sets TEAPOTTAKEN, which
        // S2030 and S2037 read later to choose an outcome.
        Show2Buttons("psa155A", "S2007", "psa155B", "S2008");

    }


    IEnumerator S2007()
    {
        PlayAudio("COMP170");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00693"));
        WriteText("lsa290");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // The flags are set before S2003 restarts. That order is what removes EXAMINE KITCHEN and
        // adds GO ON BALCONY to the rebuilt list.
        PlayerPrefs.SetString("KITCHENEXAMINED", "true");
        PlayerPrefs.SetString("TEAPOTTAKEN", "true");
        StartCoroutine("S2003");
    }

    IEnumerator S2008()
    {
        PlayAudio("COMP171");
        StartCoroutine("DelayedStopLoop");
        // Reuses S2007's timing key and text with a different clip. The two kitchen branches
        // differ only in their audio and in TEAPOTTAKEN.
        yield return new WaitForSeconds(GetFloatFromFile("tms00693"));
        WriteText("lsa290");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        PlayerPrefs.SetString("KITCHENEXAMINED", "true");
        StartCoroutine("S2003");
    }


    IEnumerator S2009()
    {
        // The bathroom and storeroom follow the same pattern as the kitchen: a confirm button,
        // then a scene that stops the hub, sets its flag and restarts the hub.
        Show1Button("psa156", "S2010");
        yield return 0;
    }

    IEnumerator S2010()
    {
        ClearTaskList();
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2003");
        PlayAudio("COMP172");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00694"));
        WriteText("lsa291");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Set before the hub restarts, so EXAMINE BATHROOM is not listed again.
        PlayerPrefs.SetString("BATHROOMEXAMINED", "true");
        StartCoroutine("S2003");
    }

    IEnumerator S2011()
    {
        Show1Button("psa156B", "S2012");
        yield return 0;
    }

    IEnumerator S2012()
    {
        ClearTaskList();
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2003");
        PlayAudio("COMP173");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00695"));
        WriteText("lsa292x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00696"));
        WriteText("lsa292x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00697"));
        WriteText("lsa292x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00698"));
        WriteText("lsa293");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Set before the hub restarts, so EXAMINE STOREROOM is not listed again.
        PlayerPrefs.SetString("STOREROOMEXAMINED", "true");
        StartCoroutine("S2003");
    }


    IEnumerator S2013()
    {
        Show1Button("psa156C", "S2014");
        yield return 0;
    }

    IEnumerator S2014()
    {
        // Same entry steps as the other task scenes: clear the list, let the idle clip end, then
        // stop the hub.
        ClearTaskList();
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2003");
        PlayAudio("COMP174");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00699"));
        WriteText("lsa294B");
        yield return new WaitForSeconds(GetFloatFromFile("tms00700"));
        WriteText("lsa295");
        yield return new WaitForSeconds(GetFloatFromFile("tms00701"));
        WriteText("lsa296");
        yield return new WaitForSeconds(GetFloatFromFile("tms00702"));
        WriteText("lsa297");
        yield return new WaitForSeconds(GetFloatFromFile("tms00703"));
        WriteText("lsa298");
        yield return new WaitUntil(() => isMainPlaying());
        // Unlike the other task scenes, the balcony switches to the COMP176 loop and hands off to
        // S2015 instead of the hub, so the player stays on the balcony menu.
        PlayLoopedAudio("COMP176");
        StartCoroutine("S2015");
    }

    /// <summary>
    /// Balcony menu with its own idle loop. S2016 and S2017 stop it and restart it, which shows the
    /// three buttons again each time. S2018 stops it and leads on instead.
    /// </summary>
    IEnumerator S2015()
    {
        Show3Buttons("psa157A", "S2016", "psa157B", "S2017", "psa157C", "S2018");
        while (true)
        {
            // A shorter idle loop than the hub's: two lines, so one pass is 40 s plus two read
            // delays.
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S07-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
            WriteText("ids-S07");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
        }
    }


    IEnumerator S2016()
    {
        // These choices do not clear a task list. They wait for the idle clip, then stop S2015 by
        // name before COMP177 plays.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2015");
        PlayAudio("COMP177");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00704"));
        WriteText("lsa299");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP176");
        // Restarting S2015 shows all three balcony buttons again, so either of the first two
        // choices can be heard repeatedly.
        StartCoroutine("S2015");
    }

    IEnumerator S2017()
    {
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2015");
        PlayAudio("COMP178");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00705"));
        WriteText("lsa300x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP176");
        StartCoroutine("S2015");
    }

    IEnumerator S2018()
    {
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2015");
        PlayAudio("COMP179");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00707"));
        WriteText("lsa301");
        yield return new WaitForSeconds(GetFloatFromFile("tms00708"));
        WriteText("lsa302x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00709"));
        WriteText("lsa302x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00710"));
        WriteText("lsa303");
        yield return new WaitUntil(() => isMainPlaying());
        // S2018 does not restart S2015. It moves to the COMP181 loop and leads on through S2019,
        // so the balcony menu is left for good.
        PlayLoopedAudio("COMP181");
        Show1Button("psa158", "S2019");
    }

    IEnumerator S2019()
    {
        PlayAudio("COMP182");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00711"));
        WriteText("lsa305x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00712"));
        WriteText("lsa305x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00713"));
        WriteText("lsa306x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00714"));
        WriteText("lsa306x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00715"));
        WriteText("lsa307");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP184");
        Show2Buttons("psa159A", "S2020", "psa159B", "S2022");
        // Stores this coroutine's name in the shared idleSegment field. Its two follow-ups, S2020
        // and S2022, stop the idle loop through that field instead of a fixed name.
        idleSegment = "S2019";
        while (true)
        {
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S07-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
            WriteText("ids-S07");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
        }
    }


    IEnumerator S2020()
    {
        yield return new WaitWhile(() => Idle.isPlaying);
        // Stops whichever coroutine idleSegment names. That is S2019 here, so the button must come
        // from S2019 after it has set the field.
        StopCoroutine(idleSegment);
        PlayAudio("COMP185");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00716"));
        WriteText("lsa308");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Only BALCONYEXAMINED is set on this branch, so the restarted hub offers LISTEN TO WOODS
        // next.
        PlayerPrefs.SetString("BALCONYEXAMINED", "true");
        StartCoroutine("S2003");

    }

    IEnumerator S2022()
    {

        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine(idleSegment);
        PlayAudio("COMP186");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00717"));
        WriteText("lsa309x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00718"));
        WriteText("lsa309x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP181");
        // Both flags are set on this branch. When the player later returns to the hub through
        // S2025 or S2027, LISTEN TO WOODS is skipped and GO TO STREAM is offered, provided
        // CREEKDONE is not yet "true".
        PlayerPrefs.SetString("WOODSLISTENED", "true");
        PlayerPrefs.SetString("BALCONYEXAMINED", "true");
        Show1Button("psa160", "S2023");
    }

    IEnumerator S2023()
    {
        PlayAudio("COMP187");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00719"));
        WriteText("lsa310x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00720"));
        WriteText("lsa310x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00722"));
        WriteText("lsa310x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00723"));
        WriteText("lsa310x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP181");
        Show1Button("psa161", "S2024");
    }

    IEnumerator S2024()
    {
        PlayAudio("COMP188");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00724"));
        WriteText("lsa312");
        yield return new WaitForSeconds(GetFloatFromFile("tms00725"));
        WriteText("lsa313x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00726"));
        WriteText("lsa313x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP181");
        // The first choice returns to the hub. The second leads on to S2026 and another pair of
        // buttons.
        Show2Buttons("psa162A", "S2025", "psa162B", "S2026");
    }

    IEnumerator S2025()
    {
        PlayAudio("COMP189");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00727"));
        WriteText("lsa314x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00728"));
        WriteText("lsa314x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // Goes back to the hub with only the flags S2022 already set, so the woods have counted as
        // listened to without the separate task.
        StartCoroutine("S2003");
    }

    IEnumerator S2026()
    {
        PlayAudio("COMP190");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00729"));
        WriteText("lsa315x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00730"));
        WriteText("lsa315x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00731"));
        WriteText("lsa316");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        // S2027 returns to the hub like S2025. S2028 starts the timed choice.
        Show2Buttons("psa165A", "S2027", "psa165B", "S2028");
    }

    IEnumerator S2027()
    {
        PlayAudio("COMP190B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00732"));
        WriteText("lsa314Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00733"));
        WriteText("lsa314Bx2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP164");
        StartCoroutine("S2003");
    }

    /// <summary>
    /// Timed choice. After the text, two buttons flicker for 5 s. If neither is pressed, the
    /// buttons are turned off and S2030 runs after a 1.5 s pause. Pressing either button starts
    /// S2029 or S2033, which stop this coroutine by name and so cancel the countdown.
    /// </summary>
    IEnumerator S2028()
    {
        ClearTaskList();
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2003");
        PlayAudio("COMP192");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00734"));
        WriteText("lsa317");
        yield return new WaitForSeconds(GetFloatFromFile("tms00735"));
        WriteText("lsa318x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00736"));
        WriteText("lsa318x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00737"));
        WriteText("lsa319");
        yield return new WaitForSeconds(GetFloatFromFile("tms00738"));
        WriteText("lsa320");
        yield return new WaitForSeconds(GetFloatFromFile("tms00739"));
        WriteText("lsa321x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00740"));
        WriteText("lsa321x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00741"));
        WriteText("lsa321x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00742"));
        WriteText("lsa321x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP194");
        Show2Buttons("psa166A", "S2029", "psa166B", "S2033");
        StartCoroutine("StartFlickering");
        // The five-second window in which a button press can still stop this coroutine before the
        // timeout path runs.
        yield return new WaitForSeconds(5f);
        TurnOffButtons(0);
        StopFlickering();
        yield return new WaitForSeconds(1.5f);
        StartCoroutine("S2030");

    }

    /// <summary>
    /// Retry entry, named by ShowRetryButton in S2031 and S2032. It replays the same timed choice
    /// without the spoken scene: background wind, a 3 s lead-in, then the same 5 s window and
    /// fallback to S2030.
    /// </summary>
    IEnumerator S2028B()
    {
        PlayBGAudio("WINDLOOP01");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(3f);
        Show2Buttons("psa166A", "S2029", "psa166B", "S2033");
        StartCoroutine("StartFlickering");
        yield return new WaitForSeconds(5f);
        TurnOffButtons(0);
        StopFlickering();
        yield return new WaitForSeconds(1.5f);
        StartCoroutine("S2030");

    }

    IEnumerator S2029()
    {
        // Stops both the first run and the retry, since either one may be the coroutine counting
        // down.
        StopCoroutine("S2028B");
        StopCoroutine("S2028");
        yield return new WaitForSeconds(1.5f);
        // This choice still leads to S2030, only through a button press instead of the timeout.
        Show1Button("psa167", "S2030");
    }

    /// <summary>
    /// Chooses the outcome from TEAPOTTAKEN. "true" starts S2031, and any other value, including a
    /// key that was never set, starts S2032.
    /// </summary>
    IEnumerator S2030()
    {
        if (PlayerPrefs.GetString("TEAPOTTAKEN") == "true")
        {
            StartCoroutine("S2031");
        }
        else
        {
            StartCoroutine("S2032");
        }
        yield return 0;
    }

    IEnumerator S2031()
    {
        PlayAudio("COMP196");
        StartCoroutine("DelayedStopLoop");
        // Both outcomes also start DelayedStopBG. A retry through S2028B is the path in this class
        // that starts background audio with PlayBGAudio.
        StartCoroutine("DelayedStopBG");
        yield return new WaitForSeconds(GetFloatFromFile("tms00743"));
        WriteText("lsa322");
        yield return new WaitForSeconds(GetFloatFromFile("tms00744"));
        WriteText("lsa323");
        yield return new WaitForSeconds(GetFloatFromFile("tms00745"));
        WriteText("lsa324x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00746"));
        WriteText("lsa324x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00747"));
        WriteText("lsa324x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00748"));
        WriteText("lsa324x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00750"));
        WriteText("lsa324Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00751"));
        WriteText("lsa324Cx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00752"));
        WriteText("lsa324Cx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00753"));
        WriteText("lsa324Cx3");
        // TEAPOTTAKEN is reset partway through this scene. A retry through S2028B that reaches
        // S2030 again therefore takes S2032, and S2037 on the other path would start S2039.
        PlayerPrefs.SetString("TEAPOTTAKEN", "false");
        yield return new WaitForSeconds(GetFloatFromFile("tms00754"));
        WriteText("lsa324Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00755"));
        WriteText("lsa324Dx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00756"));
        WriteText("ssa005x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00757"));
        WriteText("ssa005x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00758"));
        WriteText("ssa006");
        yield return new WaitForSeconds(GetFloatFromFile("tms00759"));
        WriteText("ssa007");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("death_loop");
        // The retry button restarts at S2028B rather than S2028, so the long spoken lead-in is not
        // repeated.
        ShowRetryButton("S2028B");
    }

    IEnumerator S2032()
    {
        PlayAudio("COMP199");
        StartCoroutine("DelayedStopLoop");
        StartCoroutine("DelayedStopBG");
        // Opens with the same two timing keys and texts as S2031 before the two paths split.
        yield return new WaitForSeconds(GetFloatFromFile("tms00743"));
        WriteText("lsa322");
        yield return new WaitForSeconds(GetFloatFromFile("tms00744"));
        WriteText("lsa323");
        yield return new WaitForSeconds(GetFloatFromFile("tms00760"));
        WriteText("ssa005Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00761"));
        WriteText("ssa005Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00762"));
        WriteText("ssa006B");
        yield return new WaitForSeconds(GetFloatFromFile("tms00763"));
        WriteText("ssa007B");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("death_loop");
        ShowRetryButton("S2028B");
    }

    IEnumerator S2033()
    {
        // Stops both possible countdowns, as S2029 does, so the timeout cannot also run S2030 on
        // this path.
        StopCoroutine("S2028");
        StopCoroutine("S2028B");
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa169", "S2034");
    }
    /// <summary>
    /// A second 1.5 s pause and button before the scene itself plays. No idle loop runs during
    /// these steps.
    /// </summary>
    IEnumerator S2034()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa170", "S2035");
    }

    /// <summary>
    /// Scene with a four-line idle loop. S2036 stops it by name once the player presses the button.
    /// </summary>
    IEnumerator S2035()
    {
        PlayAudio("COMP200");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00764"));
        WriteText("lsa325x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00765"));
        WriteText("lsa325x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP194");
        Show1Button("psa171", "S2036");
        while (true)
        {
            // One pass is four 20 s gaps plus five read delays, the same cycle S2036 repeats.
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S04-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl037"));
            WriteText("ids-S04");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S05-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S06-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
        }
    }

    IEnumerator S2036()
    {
        // Waits for the idle clip to end before stopping S2035, so COMP201 does not start over an
        // idle line.
        yield return new WaitWhile(() => Idle.isPlaying);
        StopCoroutine("S2035");
        PlayAudio("COMP201");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00766"));
        WriteText("lsa326x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00767"));
        WriteText("lsa326x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00768"));
        WriteText("lsa327");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP202");
        Show1Button("psa172", "S2037");
        // Same idle cycle as S2035, now running under S2036 until this path continues.
        while (true)
        {
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S04-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl037"));
            WriteText("ids-S04");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S05-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
            yield return new WaitForSeconds(20f);
            PlayIdleAudio("IDS-S06-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
        }
    }

    /// <summary>
    /// The same TEAPOTTAKEN test as S2030, choosing between S2038 and S2039. After a teapot outcome
    /// in S2031 the flag reads "false", so this test then starts S2039.
    /// </summary>
    IEnumerator S2037()
    {
        if (PlayerPrefs.GetString("TEAPOTTAKEN") == "true")
        {
            StartCoroutine("S2038");
        }
        else
        {
            StartCoroutine("S2039");
        }
        yield return 0;
    }

}
