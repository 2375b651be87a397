/*
 * Runs one stretch of the story as Unity coroutines, each started by its method name. Most
 * segments play a main clip, show caption keys at gaps read through GetFloatFromFile, then wait
 * until isMainPlaying() is true. After that they start a looping clip and offer buttons or
 * task-list options that carry the next segment's method name as a string. State is shared through
 * PlayerPrefs flags, the idleSegment field and the Idle object's isPlaying. S0031, S0035 and S0036
 * never finish on their own: they loop idle clips until a later segment waits for Idle to stop and
 * then stops them by name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Text;

public partial class SoundManager : MonoBehaviour {

    //All of the story segments.  Each segment of the game is represented by a method.  Methods call one another at the end of the audio, allowing for branching structures.  The PlayerPrefs values must match the method names.
    #region

    private IEnumerator S0017(){ 
        // Records this segment's own name as the save point. In this file only S0017, S0035 and
        // S0036 do this, and each passes exactly its own method name.
        SaveGame("S0017");
        // The background clip starts when this segment starts. S0027 later starts DelayedStopBG
        // and then calls PlayBGAudio with this same clip again, and S0035 and S0036 also start it
        // on entry.
        PlayBGAudio("WINDLOOP01");
        PlayAudio("COMP023");
        // Started by string name right after the new main clip and not awaited, so it runs
        // alongside this segment's timed captions. Every segment here that calls PlayAudio starts
        // it in the same place.
        StartCoroutine("DelayedStopLoop");
        // Each wait counts from the previous step, so the values read are gaps, not offsets from
        // the clip's start. If tms00075 read 2 and tms00076 read 3, lsa040x2 would be written 5
        // seconds after this point.
        yield return new WaitForSeconds(GetFloatFromFile("tms00075"));
        WriteText("lsa040x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00076"));
        WriteText("lsa040x2");
        // WaitUntil checks the lambda once per frame and resumes on the first frame
        // isMainPlaying() returns true. The looped clip and the button both come after this, so no
        // choice is offered before that condition holds.
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip is started before the button is shown, so it is already running when the
        // choice appears.
        PlayLoopedAudio("COMP023B");
        // The second argument is the next coroutine's method name. Segments are found by string,
        // so a misspelled name fails only at run time, not at compile time.
        Show1Button("psa012","S0018");
    }

    /// <summary>
    /// Same shape as S0017 without the save or the background start: one main clip, one caption,
    /// then a single button.
    /// </summary>
    private IEnumerator S0018(){
        PlayAudio("COMP024");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00077"));
        WriteText("lsa041");
        yield return new WaitUntil(() => isMainPlaying());
        // Passes the same looped clip as S0017, so each of these button points calls
        // PlayLoopedAudio again with COMP023B.
        PlayLoopedAudio("COMP023B");
        Show1Button("psa013","S0019");     
    }

    /// <summary>
    /// Plays no audio and writes no text. It only waits a fixed 1.5 seconds, not a value read
    /// through GetFloatFromFile, before showing the next button.
    /// </summary>
    private IEnumerator S0019(){
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa013B","S0020");
    }

    /// <summary>
    /// Matches S0019 apart from the label key and target. Together they chain the psa013, psa013B
    /// and psa013C buttons before the next clip in S0021.
    /// </summary>
    private IEnumerator S0020(){
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa013C","S0021");
    }

    private IEnumerator S0021(){
        PlayAudio("COMP025");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00079"));
        WriteText("lsa042");
        yield return new WaitForSeconds(GetFloatFromFile("tms00080"));
        WriteText("lsa043");
        // Nothing after the last caption runs until isMainPlaying() is true, however short the
        // caption gaps are.
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP023B");
        Show1Button("psa014","S0022");     
    }

    private IEnumerator S0022(){
        PlayAudio("COMP026");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00081"));
        WriteText("lsa044x1");
        yield return new WaitUntil(() => isMainPlaying());
        // Switches the looped clip to COMP026B. Later segments pass their own B clips or reuse
        // COMP028B.
        PlayLoopedAudio("COMP026B");
        Show1Button("psa015","S0023");     
    }

    /// <summary>
    /// Nine captions in a row, each timed from the one before it. The last is written after the sum
    /// of tms00083 through tms00091 has passed since the clip started.
    /// </summary>
    private IEnumerator S0023(){
        PlayAudio("COMP027");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00083"));
        WriteText("lsa045x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00084"));
        WriteText("lsa045x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00085"));
        WriteText("lsa045x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00086"));
        WriteText("lsa046x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00087"));
        WriteText("lsa046x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00088"));
        WriteText("lsa046x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00089"));
        WriteText("lsa046x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00090"));
        WriteText("lsa047x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00091"));
        WriteText("lsa047x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP027B");
        Show1Button("psa016","S0024");     
    }

    /// <summary>
    /// Eight timed captions follow the main clip. The button only appears once isMainPlaying() is
    /// true after the last one.
    /// </summary>
    private IEnumerator S0024(){
        PlayAudio("COMP028");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00093"));
        WriteText("lsa048x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00094"));
        WriteText("lsa048x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00095"));
        WriteText("lsa049x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00096"));
        WriteText("lsa049x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00097"));
        WriteText("lsa049x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00098"));
        WriteText("lsa049x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00099"));
        WriteText("lsa050");
        yield return new WaitForSeconds(GetFloatFromFile("tms00100"));
        WriteText("lsa051");
        yield return new WaitUntil(() => isMainPlaying());
        // COMP028B is the looped clip for S0024 through S0029 and for S0033, whichever main clip
        // those segments played.
        PlayLoopedAudio("COMP028B");
        Show1Button("psa017","S0025");     
    }

    /// <summary>
    /// The main clip is COMP029 but the looped clip stays COMP028B, so the looped clip does not
    /// follow the main clip's name here.
    /// </summary>
    private IEnumerator S0025(){
        PlayAudio("COMP029");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00101"));
        WriteText("lsa052x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00102"));
        WriteText("lsa052x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00103"));
        WriteText("lsa052x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00104"));
        WriteText("lsa052x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00105"));
        WriteText("lsa053x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00106"));
        WriteText("lsa053x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00107"));
        WriteText("lsa053x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00109"));
        WriteText("lsa054x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00110"));
        WriteText("lsa054x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00111"));
        WriteText("lsa055x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00112"));
        WriteText("lsa055x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP028B");
        Show1Button("psa018","S0026");     
    }

    /// <summary>
    /// One caption only. The gap tms00113 is measured from the moment DelayedStopLoop is started.
    /// </summary>
    private IEnumerator S0026(){
        PlayAudio("COMP031");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00113"));
        WriteText("lsa056");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP028B");
        Show1Button("psa019","S0027");     
    }

    /// <summary>
    /// The only segment here that starts DelayedStopBG partway through and then calls PlayBGAudio
    /// again before its button.
    /// </summary>
    private IEnumerator S0027(){
        PlayAudio("COMP032");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00114"));
        WriteText("lsa057x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00115"));
        WriteText("lsa057x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00116"));
        WriteText("lsa057x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00117"));
        WriteText("lsa057x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00118"));
        WriteText("lsa057x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms00119"));
        WriteText("lsa058");
        yield return new WaitForSeconds(GetFloatFromFile("tms00120"));
        WriteText("lsa059");
        yield return new WaitForSeconds(GetFloatFromFile("tms00121"));
        WriteText("lsa060x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00122"));
        WriteText("lsa060x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00123"));
        WriteText("lsa060x3");
        // A fixed one-second gap, not read through GetFloatFromFile, between lsa060x3 and the
        // start of DelayedStopBG.
        yield return new WaitForSeconds(1.0f);
        // Started by name and not awaited. The captions after it keep their own gaps while it
        // runs.
        StartCoroutine("DelayedStopBG");
        yield return new WaitForSeconds(GetFloatFromFile("tms00125"));
        WriteText("lsa061x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00126"));
        WriteText("lsa061x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00127"));
        WriteText("lsa061x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00128"));
        WriteText("lsa062x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00129"));
        WriteText("lsa062x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00130"));
        WriteText("lsa062x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00131"));
        WriteText("lsa063x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00132"));
        WriteText("lsa063x2");
        yield return new WaitUntil(() => isMainPlaying());
        // The background clip is started again, with the same clip S0017 used, before the looped
        // clip and the button. This is the segment that started DelayedStopBG above.
        PlayBGAudio("WINDLOOP01");
        PlayLoopedAudio("COMP028B");
        Show1Button("psa020","S0028");   
    }

    private IEnumerator S0028(){
        PlayAudio("COMP033B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00133"));
        WriteText("lsa064x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00134"));
        WriteText("lsa064x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP028B");
        // Both buttons name S0029, so either choice leads to the same segment. Only the label key
        // shown differs.
        Show2Buttons("psa021","S0029","psa021B","S0029");     
    }

    /// <summary>
    /// Ten captions follow the main clip. The last gap is tms00145, read after tms00143, and the
    /// button leads on to S0030.
    /// </summary>
    private IEnumerator S0029(){
        PlayAudio("COMP034");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00135"));
        WriteText("lsa065x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00136"));
        WriteText("lsa065x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00137"));
        WriteText("lsa066x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00138"));
        WriteText("lsa066x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00139"));
        WriteText("lsa066x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00140"));
        WriteText("lsa066x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00141"));
        WriteText("lsa067x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00142"));
        WriteText("lsa067x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00143"));
        WriteText("lsa068x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00145"));
        WriteText("lsa069");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP028B");
        Show1Button("psa022","S0030");     
    }

    /// <summary>
    /// Six captions, then the looped clip switches to COMP035B, which S0031 reuses.
    /// </summary>
    private IEnumerator S0030(){
        PlayAudio("COMP035");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00146"));
        WriteText("lsa070");
        yield return new WaitForSeconds(GetFloatFromFile("tms00147"));
        WriteText("lsa071x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00148"));
        WriteText("lsa071x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00149"));
        WriteText("lsa072x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00150"));
        WriteText("lsa072x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00151"));
        WriteText("lsa072x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP035B");
        // As in S0028, both labels lead to S0031, so the choice does not branch.
        Show2Buttons("psa023A","S0031","psa023B","S0031");     
    }

    /// <summary>
    /// This coroutine keeps running after its button appears, because of the idle loop below. It
    /// has to be stopped by name from outside.
    /// </summary>
    private IEnumerator S0031(){
        PlayAudio("COMP036");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00152"));
        WriteText("lsa073x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00153"));
        WriteText("lsa073x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00154"));
        WriteText("lsa073x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP035B");
        Show1Button("psa024","S0032");  
        //Idle Timer
        while(true){ 
            // The loop has no exit. It alternates two idle clips with their captions until S0032
            // stops this coroutine by name. One cycle lasts 40 seconds plus tmsidl041 and
            // tmsidl036: if both read 2, the first idle clip starts 20 seconds after the button
            // and the cycle repeats every 44 seconds.
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S07-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl041"));
            WriteText("ids-S07");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
        }  
    }

    private IEnumerator S0032(){
        // Before doing anything else it waits, checked each frame, until Idle.isPlaying is false.
        // This keeps the main clip from starting while an idle clip started by S0031 is still
        // playing.
        yield return new WaitWhile(()=>Idle.isPlaying);
        // StopCoroutine with a string stops coroutines started under that name with the string
        // form of StartCoroutine. This is what ends S0031's endless idle loop, and it only works
        // if S0031 was started by its name.
        StopCoroutine("S0031");
        PlayAudio("COMP037");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00155"));
        WriteText("lsa074x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00156"));
        WriteText("lsa074x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00157"));
        WriteText("lsa074x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00158"));
        WriteText("lsa074x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms00159"));
        WriteText("lsa074x5");
        yield return new WaitForSeconds(GetFloatFromFile("tms00160"));
        WriteText("lsa075");
        yield return new WaitForSeconds(GetFloatFromFile("tms00161"));
        WriteText("lsa076");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP037B");
        Show1Button("psa025","S0033");     
    }

    /// <summary>
    /// Seven captions, after which the looped clip goes back to COMP028B rather than a clip tied to
    /// COMP038.
    /// </summary>
    private IEnumerator S0033(){
        PlayAudio("COMP038");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00162"));
        WriteText("lsa077");
        yield return new WaitForSeconds(GetFloatFromFile("tms00163"));
        WriteText("lsa078x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00164"));
        WriteText("lsa078x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00165"));
        WriteText("lsa079");
        yield return new WaitForSeconds(GetFloatFromFile("tms00166"));
        WriteText("lsa080x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00167"));
        WriteText("lsa080x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00168"));
        WriteText("lsa080x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP028B");
        Show1Button("psa026","S0034");     
    }

    private IEnumerator S0034(){
        PlayAudio("COMP039");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00169"));
        WriteText("lsa081");
        yield return new WaitForSeconds(GetFloatFromFile("tms00170"));
        WriteText("lsa082");
        yield return new WaitForSeconds(GetFloatFromFile("tms00171"));
        WriteText("lsa083x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00172"));
        WriteText("lsa083x2");
        yield return new WaitUntil(() => isMainPlaying());
        // COMP039B becomes the looped clip for the hub segments S0035 and S0036 and for the GO
        // SOUTH branch S0038, S0040.
        PlayLoopedAudio("COMP039B");
        Show1Button("psa027","S0035");     
    }

    /// <summary>
    /// A hub that saves itself, restarts the background, plays its clip and captions, then lists
    /// task options instead of buttons and loops idle clips until a chosen branch stops it.
    /// </summary>
    private IEnumerator S0035(){
        SaveGame("S0035");
        PlayBGAudio("WINDLOOP01");
        PlayAudio("COMP040");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00173"));
        WriteText("lsa084");
        yield return new WaitForSeconds(GetFloatFromFile("tms00174"));
        WriteText("lsa085");
        yield return new WaitForSeconds(GetFloatFromFile("tms00175"));
        WriteText("lsa086x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00176"));
        WriteText("lsa086x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00177"));
        WriteText("lsa087x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00178"));
        WriteText("lsa087x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP039B");
        // Each direction is listed only while its _DONE key is not "true". A key that was never
        // set does not equal "true", so a fresh game lists all five. S0041 sets GOSOUTH_DONE
        // before returning to S0036, which then leaves GO SOUTH out.
        if(PlayerPrefs.GetString("GOSOUTH_DONE") != "true"){TaskListOption("GO SOUTH","S0037");}
        if(PlayerPrefs.GetString("GOEAST_DONE") != "true"){TaskListOption("GO EAST","S0042");}
        if(PlayerPrefs.GetString("GOWEST_DONE") != "true"){TaskListOption("GO WEST","S0102");}
        if(PlayerPrefs.GetString("GONORTH_DONE") != "true"){TaskListOption("GO NORTH","S0112");}
        if(PlayerPrefs.GetString("HIDEANDWAIT_DONE") != "true"){TaskListOption("HIDE AND WAIT","S0128");}
        // Unlike S0036, this cabin option always leads to S1010 without reading CABINEXAMINED or
        // CABINVISITED.
        TaskListOption("GO TO CABIN","S1010");
        // Set after the options with no yield in between, so it already holds this name before any
        // option can be chosen. S0038 and S0043 read it to stop whichever of S0035 or S0036 set it
        // last.
        idleSegment = "S0035";
        //Idle Timer
        while(true){ 
            // Four idle clips per cycle, with the fourth writing two captions. One cycle lasts 80
            // seconds plus tmsidl036 through tmsidl040. The loop ends only when a branch stops
            // this coroutine through idleSegment.
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S04-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl037"));
            WriteText("ids-S04");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
        }

    }

    /// <summary>
    /// Re-entry point for the same hub as S0035. It plays one short clip instead of S0035's six
    /// captions, offers the same direction options, and picks the cabin target from saved flags.
    /// S0041 starts it after GO SOUTH is finished.
    /// </summary>
    private IEnumerator S0036(){
        // Saving under this name means a resume lands on this shorter hub, not on S0035.
        SaveGame("S0036");
        PlayBGAudio("WINDLOOP01");
        PlayAudio("COMP041C");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00179"));
        WriteText("lsa087B");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP039B");
        if(PlayerPrefs.GetString("GOSOUTH_DONE") != "true"){TaskListOption("GO SOUTH","S0037");}
        if(PlayerPrefs.GetString("GOEAST_DONE") != "true"){TaskListOption("GO EAST","S0042");}
        if(PlayerPrefs.GetString("GOWEST_DONE") != "true"){TaskListOption("GO WEST","S0102");}
        if(PlayerPrefs.GetString("GONORTH_DONE") != "true"){TaskListOption("GO NORTH","S0112");}
        if(PlayerPrefs.GetString("HIDEANDWAIT_DONE") != "true"){TaskListOption("HIDE AND WAIT","S0128");}
        // CABINEXAMINED is checked before CABINVISITED, so when both are "true" the option leads
        // to S1004. With neither set it leads to S1010, as in S0035.
        if(PlayerPrefs.GetString("CABINEXAMINED") == "true"){TaskListOption("GO TO CABIN", "S1004");}
        else if(PlayerPrefs.GetString("CABINVISITED") == "true"){TaskListOption("GO TO CABIN", "S1002");}
        else{TaskListOption("GO TO CABIN","S1010");}
        // Same ordering rule as in S0035: assigned before the first yield, so a branch that reads
        // idleSegment always finds S0036 here.
        idleSegment = "S0036";
        //Idle Timer
        while(true){ 
            // The same four-clip idle cycle as S0035. It runs until S0038 or S0043 stop this
            // coroutine through idleSegment.
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S03-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl036"));
            WriteText("ids-S03");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S04-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl037"));
            WriteText("ids-S04");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S05-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl038"));
            WriteText("ids-S05");
            yield return new WaitForSeconds(20);
            PlayIdleAudio("IDS-S06-woods1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl039"));
            WriteText("ids-S06x1");
            yield return new WaitForSeconds(GetFloatFromFile("tmsidl040"));
            WriteText("ids-S06x2");
        }
    }

    private IEnumerator S0037(){
        // Only shows a confirmation button. The hub that listed this option keeps running its idle
        // loop until S0038 stops it.
        Show1Button("psa028","S0038");
        // An iterator method needs at least one yield. Yielding 0 pauses for one frame, and then
        // this coroutine ends.
        yield return 0;
    }

    private IEnumerator S0038(){
        // The hub's task options are cleared first, before the wait on Idle, so they are gone
        // while that wait lasts.
        ClearTaskList();
        yield return new WaitWhile(()=>Idle.isPlaying);
        // Stops the hub by the name it stored, so this branch works whether the player came from
        // S0035 or S0036. The hub's idle loop keeps running during the wait above and ends only
        // here.
        StopCoroutine(idleSegment);
        PlayAudio("COMP041B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00180"));
        WriteText("lsa088");
        yield return new WaitForSeconds(GetFloatFromFile("tms00181"));
        WriteText("lsa089");
        yield return new WaitForSeconds(GetFloatFromFile("tms00182"));
        WriteText("lsa090");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP039B");
        Show1Button("psa029","S0039"); 
    }

    /// <summary>
    /// A fixed 1.5-second pause with no audio before the next button, in the same shape as S0019.
    /// </summary>
    private IEnumerator S0039(){
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa030","S0040"); 
    }

    private IEnumerator S0040(){
        PlayAudio("COMP042");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00183"));
        WriteText("lsa091x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00184"));
        WriteText("lsa091x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00185"));
        WriteText("lsa092");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP039B");
        // Both labels lead to S0041.
        Show2Buttons("psa031A","S0041","psa031B","S0041");    
    }

    /// <summary>
    /// Ends the GO SOUTH branch. It has no looped clip and no button, and hands control straight
    /// back to the hub once isMainPlaying() is true.
    /// </summary>
    private IEnumerator S0041(){
        PlayAudio("COMP043");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00186"));
        WriteText("lsa093x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00187"));
        WriteText("lsa093x2");
        yield return new WaitUntil(() => isMainPlaying());
        // Written before S0036 starts, because S0036 reads this key as it builds its options. In
        // the reverse order GO SOUTH would be listed again.
        PlayerPrefs.SetString("GOSOUTH_DONE", "true");
        // Returns to S0036, not S0035, so the return skips S0035's longer clip and S0036 becomes
        // the save point.
        StartCoroutine("S0036");
    }

    private IEnumerator S0042(){
        // Both branches show the same label key psa032; only the target differs. The button goes
        // to S0099 once CARVISITED is "true", and to S0043 otherwise.
        if(PlayerPrefs.GetString("CARVISITED") == "true"){ 
            Show1Button("psa032","S0099");
        }
        else{ 
            Show1Button("psa032","S0043");
        }
        // As in S0037, the single frame pause is the only yield, and the hub's idle loop is left
        // for the next segment to stop.
        yield return 0;
    }

    private IEnumerator S0043(){ 
        ClearTaskList();
        yield return new WaitWhile(()=>Idle.isPlaying);
        // Same sequence as S0038: clear the options, wait until Idle is not playing, then stop the
        // hub named in idleSegment before the main clip starts.
        StopCoroutine(idleSegment);
        PlayAudio("COMP044");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00188"));
        WriteText("lsa094x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00189"));
        WriteText("lsa094x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00190"));
        WriteText("lsa094T1x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00191"));
        WriteText("lsa094T1x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00192"));
        WriteText("lsa094T2x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00193"));
        WriteText("lsa094T2x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00194"));
        WriteText("lsa094T3x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00195"));
        WriteText("lsa094T3x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00196"));
        WriteText("lsa094T3x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms00197"));
        WriteText("lsa094T3x4");
        yield return new WaitUntil(() => isMainPlaying());
        // COMP044D stays the looped clip through S0044, and S0045 switches to COMP044DB.
        PlayLoopedAudio("COMP044D");
        // Both labels lead to S0044, so this choice does not branch.
        Show2Buttons("psa032T1A","S0044","psa032T1B","S0044"); 
    }

    /// <summary>
    /// One caption, then another two-button choice whose labels both lead to S0045.
    /// </summary>
    private IEnumerator S0044(){
        PlayAudio("COMP044T2");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00198"));
        WriteText("lsa094T4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044D");
        Show2Buttons("psa032T2A","S0045","psa032T2B","S0045"); 
    }

    private IEnumerator S0045(){
        PlayAudio("COMP044T3");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00199"));
        WriteText("lsa094T5x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00200"));
        WriteText("lsa094T5x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00201"));
        WriteText("lsa094T6x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00202"));
        WriteText("lsa094T6x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00203"));
        WriteText("lsa094T7x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00204"));
        WriteText("lsa094T7x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00205"));
        WriteText("lsa094T8x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00206"));
        WriteText("lsa094T8x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms00207"));
        WriteText("lsa094T8x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044DB");
        // All three labels name S0046, so the three-way choice leads to one segment.
        Show3Buttons("psa032T3A","S0046","psa032T3B","S0046","psa032T3C","S0046"); 
    }

    /// <summary>
    /// Three captions with gaps tms00208, tms00210 and tms00211, then a three-button choice.
    /// </summary>
    private IEnumerator S0046(){
        PlayAudio("COMP044T4");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms00208"));
        WriteText("lsa094T9x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00210"));
        WriteText("lsa094T10x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms00211"));
        WriteText("lsa094T10x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP044DB");
        // All three labels name S0047, so the next segment is the same whichever is chosen.
        Show3Buttons("psa032T4A","S0047","psa032T4B","S0047","psa032T4C","S0047");
    }
    #endregion
}
