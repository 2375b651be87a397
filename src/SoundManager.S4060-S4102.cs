/*
 * Runs one stretch of a branching audio scene as a chain of Unity coroutines on this partial
 * SoundManager, with each method acting as one step. A typical step plays a clip, starts
 * DelayedStopLoop, and writes text keys after delays read through GetFloatFromFile. It then waits
 * until isMainPlaying() returns true, starts a looped clip, and shows one to three buttons, each
 * pairing a label key with the name of a step in this class. Some steps start their successor
 * directly with StartCoroutine, and PlayerPrefs holds the shared state: BOATTAKEN picks between
 * paired steps at two points, and KARMA is raised on one choice. Successors are started by name
 * string, so renaming a method breaks the chain with no compile error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Is the only step here that ends with neither buttons nor a started successor: after its wait
    /// it calls SaveGame and DisconnectPush(4920), and then the coroutine finishes.
    /// </summary>
    IEnumerator S4060()
    {
       
        PlayAudio("COMP590");
        // StartCoroutine returns once DelayedStopLoop reaches its first yield, so this step does
        // not wait for it and reaches its first timed wait in the same frame.
        StartCoroutine("DelayedStopLoop");
        // Each delay is read from GetFloatFromFile only when execution reaches it, and it counts
        // from the previous line, so the waits add up. If tms02057 gave 2 and tms02058 gave 3,
        // lsb012x1 is written 2 s and lsb012x2 5 s after PlayAudio. WaitForSeconds runs on scaled
        // time, so Time.timeScale stretches these gaps.
        yield return new WaitForSeconds(GetFloatFromFile("tms02057"));
        WriteText("lsb012x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02058"));
        WriteText("lsb012x2");
        // WaitUntil tests the lambda once per frame and resumes on the first frame it returns
        // true; if it never does, this step stays suspended and nothing below it runs.
        yield return new WaitUntil(() => isMainPlaying());

        // Passes "S4061", the name of the method that follows, to SaveGame before calling
        // DisconnectPush.
        SaveGame("S4061");
        DisconnectPush(4920);
    }
    IEnumerator S4061()
    {
       
        // Calls SaveGame with its own name on entry, the same value S4060 passes, so reaching this
        // step by any route records it.
        SaveGame("S4061");
        PlayAudio("COMP591");
        // The next PlayBGAudio call in this chain is DESERTBG01 in S4070, made after S4070 starts
        // DelayedStopBG.
        PlayBGAudio("WINDLOOP04");
        yield return new WaitForSeconds(GetFloatFromFile("tms02059"));
        WriteText("lsb013");
        yield return new WaitUntil(() => isMainPlaying());
        // The looped clip and the button come after the wait. Every step from S4061 to S4067
        // restarts COMP561 this way and offers a single button to the next step.
        PlayLoopedAudio("COMP561");
        Show1Button("psa460", "S4062");
    }
    IEnumerator S4062()
    {
       
        // Has the same shape as S4061 minus the save and background call: clip, DelayedStopLoop,
        // one text key, wait, COMP561 loop, one button.
        PlayAudio("COMP592");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02060"));
        WriteText("lsb014x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa461", "S4063");
    }
    IEnumerator S4063()
    {
       
        PlayAudio("COMP593");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02061"));
        WriteText("lsb015");
        yield return new WaitForSeconds(GetFloatFromFile("tms02062"));
        WriteText("lsb016x1");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa462", "S4064");
    }
    /// <summary>
    /// Writes four text keys in order, so the time before the loop and button is the sum of
    /// tms02064 through tms02067 plus however long the WaitUntil takes.
    /// </summary>
    IEnumerator S4064()
    {
        
        PlayAudio("COMP594");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02064"));
        WriteText("lsb017");
        yield return new WaitForSeconds(GetFloatFromFile("tms02065"));
        WriteText("lsb018x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02066"));
        WriteText("lsb018x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02067"));
        WriteText("lsb018x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa463", "S4065");
    }
    IEnumerator S4065()
    {
       
        PlayAudio("COMP595");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02068"));
        WriteText("lsb019");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa464", "S4066");
    }
    /// <summary>
    /// Reads six delays, tms02069 to tms02074, one before each text key; a key inserted here shifts
    /// every later line by its delay.
    /// </summary>
    IEnumerator S4066()
    {
       
        PlayAudio("COMP596");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02069"));
        WriteText("lsb020x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02070"));
        WriteText("lsb020x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02071"));
        WriteText("lsb021x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02072"));
        WriteText("lsb021x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02073"));
        WriteText("lsb021x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02074"));
        WriteText("lsb022");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa465", "S4067");
    }
    IEnumerator S4067()
    {
       
        PlayAudio("COMP597");

        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02075"));
        WriteText("lsb023");
        yield return new WaitForSeconds(GetFloatFromFile("tms02076"));
        WriteText("lsb024");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP561");
        Show1Button("psa466", "S4068");
    }
    IEnumerator S4068()
    {
       
        // Writes eight text keys before the wait, and its loop switches to COMP568B for the choice
        // that follows.
        PlayAudio("COMP598");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02077"));
        WriteText("lsb025");
        yield return new WaitForSeconds(GetFloatFromFile("tms02078"));
        WriteText("lsb026x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02079"));
        WriteText("lsb026x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02080"));
        WriteText("lsb027");
        yield return new WaitForSeconds(GetFloatFromFile("tms02081"));
        WriteText("lsb028x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02082"));
        WriteText("lsb028x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02083"));
        WriteText("lsb029x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02084"));
        WriteText("lsb029x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP568B");
        // All three buttons name S4069, so the choice among psa466A, psa466B and psa466C does not
        // change the path.
        Show3Buttons("psa466A", "S4069", "psa466B", "S4069", "psa466C", "S4069");
    }
    /// <summary>
    /// Draws its delays from tms01981 to tms01988 and its text from lsa979B to lsa979D, a different
    /// series from the neighbouring steps. It shows no buttons and hands off straight to S4070.
    /// </summary>
    IEnumerator S4069()
    {
      
        PlayAudio("COMP569B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms01981"));
        WriteText("lsa979Bx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01982"));
        WriteText("lsa979Bx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01983"));
        WriteText("lsa979Bx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01984"));
        WriteText("lsa979Cx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01985"));
        WriteText("lsa979Cx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms01986"));
        WriteText("lsa979Cx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms01987"));
        WriteText("lsa979Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms01988"));
        WriteText("lsa979Dx2");
        yield return new WaitUntil(() => isMainPlaying());
        // Starting S4070 by name runs it up to its first yield before this coroutine finishes;
        // S4070 then runs as its own coroutine, so stopping this one would not stop it.
        StartCoroutine("S4070");
    }
    IEnumerator S4070()
    {
      
        PlayAudio("COMP599");
        StartCoroutine("DelayedStopLoop");
        // Gives both the loop and the background delayed stops. After the wait, PlayBGAudio starts
        // DESERTBG01, and COMP600 becomes the loop that S4070 through S4076 restart before their
        // buttons.
        StartCoroutine("DelayedStopBG");
        yield return new WaitForSeconds(GetFloatFromFile("tms02085"));
        WriteText("lsb030x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02086"));
        WriteText("lsb030x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02087"));
        WriteText("lsb030x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("DESERTBG01");
        PlayLoopedAudio("COMP600");
        Show1Button("psa467", "S4071");
    }
    IEnumerator S4071()
    {
      
        PlayAudio("COMP601");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02088"));
        // Text key lsb030B is written first here, ahead of lsb031x1 and lsb031x2.
        WriteText("lsb030B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02089"));
        WriteText("lsb031x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02090"));
        WriteText("lsb031x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        Show1Button("psa468", "S4072");
    }
    IEnumerator S4072()
    {
      
        PlayAudio("COMP602");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02091"));
        WriteText("lsb032x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02092"));
        WriteText("lsb032x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02093"));
        WriteText("lsb032x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        Show1Button("psa469", "S4073");
        
    }
    IEnumerator S4073()
    {
      
        PlayAudio("COMP603");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02094"));
        WriteText("lsb033x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02095"));
        WriteText("lsb033x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02096"));
        WriteText("lsb034");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        Show1Button("psa470", "S4074");
        
    }
    IEnumerator S4074()
    {
      
        // Like its neighbours, starts COMP600 again only after the WaitUntil, then offers one
        // button to S4075.
        PlayAudio("COMP604");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02097"));
        WriteText("lsb035");
        yield return new WaitForSeconds(GetFloatFromFile("tms02098"));
        WriteText("lsb036");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        Show1Button("psa471", "S4075");
        
    }
    IEnumerator S4075()
    {
      
        // Writes seven text keys, each after its own delay, and matches each tms key to the lsb
        // key on the line that follows it.
        PlayAudio("COMP605");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02099"));
        WriteText("lsb037x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02100"));
        WriteText("lsb037x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02101"));
        WriteText("lsb038");
        yield return new WaitForSeconds(GetFloatFromFile("tms02102"));
        WriteText("lsb039x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02104"));
        WriteText("lsb039x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02105"));
        WriteText("lsb040x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02107"));
        WriteText("lsb040x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        Show1Button("psa472", "S4076");
        
    }
    IEnumerator S4076()
    {
      
        PlayAudio("COMP606");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02108"));
        WriteText("lsb041x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02109"));
        WriteText("lsb041x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600");
        // Both options reach S4078, but psa473A goes through S4077 first, so the only difference
        // between them is the KARMA increment.
        Show2Buttons("psa473A", "S4077", "psa473B", "S4078");
        
    }
    IEnumerator S4077()
    {
        // PlayerPrefs.GetInt returns 0 for an unset key, so the first increment stores 1; a stored
        // 3 becomes 4.
        PlayerPrefs.SetInt("KARMA", PlayerPrefs.GetInt("KARMA") + 1);
        // Starting S4078 by name runs it at once up to its first timed wait, so COMP607 starts in
        // the same frame as the increment. The yield return null makes this method an iterator
        // that ends one frame later.
        StartCoroutine("S4078");
        yield return null;
    }
    IEnumerator S4078()
    {
      
        PlayAudio("COMP607");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02110"));
        WriteText("lsb043");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP608");
        // All three buttons lead to S4079, and COMP608 is the loop under this choice.
        Show3Buttons("psa474A", "S4079", "psa474B", "S4079", "psa474C", "S4079");
        
    }
    IEnumerator S4079()
    {
      
        PlayAudio("COMP609");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02111"));
        WriteText("lsb044");
        yield return new WaitUntil(() => isMainPlaying());

        // The flag is compared with the exact string "true". Any other value, including an unset
        // key, sends the scene to S4082 instead of S4080, and both branches meet again at S4084.
        if(PlayerPrefs.GetString("BOATTAKEN") == "true")
        {
            StartCoroutine("S4080");
        }
        else
        {
            StartCoroutine("S4082");
        }
        
    }

    IEnumerator S4080()
    {
      
        PlayAudio("COMP610");
        // Starts DelayedStopBG and DelayedStopLoop but no new loop or background; S4081 starts
        // both after its own wait.
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02112"));
        WriteText("lsb046x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02113"));
        WriteText("lsb046x2");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S4081");
        
    }

    IEnumerator S4081()
    {
      
        // S4081 and S4083 differ only in this clip key (COMP612 versus COMP612B). Both reuse
        // tms02116 to tms02118 and lsb052 to lsb054, and both offer the same two buttons to S4084.
        // Neither starts DelayedStopLoop, since the step before already started one and no looped
        // clip was played in between.
        PlayAudio("COMP612");
       
        yield return new WaitForSeconds(GetFloatFromFile("tms02116"));
        WriteText("lsb052");
        yield return new WaitForSeconds(GetFloatFromFile("tms02117"));
        WriteText("lsb053");
        yield return new WaitForSeconds(GetFloatFromFile("tms02118"));
        WriteText("lsb054");
        yield return new WaitUntil(() => isMainPlaying());
        // Brings the background back as DESERTBG01 and sets COMP600B as the loop kept through
        // S4085.
        PlayBGAudio("DESERTBG01");
        PlayLoopedAudio("COMP600B");
        Show2Buttons("psa475A", "S4084", "psa475B", "S4084");
        
    }

    IEnumerator S4082()
    {
      
        // Mirrors S4080 for the branch where BOATTAKEN is not "true", with its own clip and delays
        // tms02114 and tms02115.
        PlayAudio("COMP611");
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");

        yield return new WaitForSeconds(GetFloatFromFile("tms02114"));
        WriteText("lsb049x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02115"));
        WriteText("lsb049x2");
        yield return new WaitUntil(() => isMainPlaying());
        StartCoroutine("S4083");
        
    }

    IEnumerator S4083()
    {
      
        // This clip key is the only difference from S4081; the timings and text that follow are
        // the same keys.
        PlayAudio("COMP612B");
    
        yield return new WaitForSeconds(GetFloatFromFile("tms02116"));
        WriteText("lsb052");
        yield return new WaitForSeconds(GetFloatFromFile("tms02117"));
        WriteText("lsb053");
        yield return new WaitForSeconds(GetFloatFromFile("tms02118"));
        WriteText("lsb054");
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("DESERTBG01");
        PlayLoopedAudio("COMP600B");
        Show2Buttons("psa475A", "S4084", "psa475B", "S4084");
        
    }

    IEnumerator S4084()
    {
      
        // Both buttons of S4081 and S4083 arrive here, so this step and S4085 are shared by both
        // BOATTAKEN branches.
        PlayAudio("COMP615");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02119"));
        WriteText("lsb055x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02120"));
        WriteText("lsb055x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02121"));
        WriteText("lsb056");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600B");
        Show1Button("psa477", "S4085");
        
    }

    IEnumerator S4085()
    {
      
        PlayAudio("COMP616");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02122"));
        WriteText("lsb057");
        yield return new WaitForSeconds(GetFloatFromFile("tms02123"));
        WriteText("lsb058x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02124"));
        WriteText("lsb058x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02125"));
        WriteText("lsb058x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02126"));
        WriteText("lsb058x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02127"));
        WriteText("lsb058x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP600B");
        // BOATTAKEN is read again when the button is created, so its value at this moment decides
        // whether psa478 leads to S4086 or S4087; the label key is the same either way.
        if (PlayerPrefs.GetString("BOATTAKEN") == "true")
        {
            Show1Button("psa478", "S4086");
        }
        else
        {

            Show1Button("psa478", "S4087");
        }
        
    }

    IEnumerator S4086()
    {
      
        // Runs six timed text keys, then switches the loop to COMP618, which the steps through
        // S4094 restart before their buttons.
        PlayAudio("COMP617");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02128"));
        WriteText("lsb059x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02129"));
        WriteText("lsb059x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02130"));
        WriteText("lsb060x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02131"));
        WriteText("lsb060x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02132"));
        WriteText("lsb060x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02133"));
        WriteText("lsb061");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show1Button("psa479", "S4088");
    }
    IEnumerator S4087()
    {
      
        // Is the B-suffixed counterpart of S4086, with one text line fewer (there is no
        // counterpart of lsb060x3). It ends on the same COMP618 loop and psa479 button to S4088,
        // so both branches rejoin here.
        PlayAudio("COMP617B");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02128B"));
        WriteText("lsb059x1B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02129B"));
        WriteText("lsb059x2B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02130B"));
        WriteText("lsb060x1B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02131B"));
        WriteText("lsb060x2B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02133B"));
        WriteText("lsb061B");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show1Button("psa479", "S4088");
    }
    IEnumerator S4088()
    {
      
        PlayAudio("COMP619");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02134"));
        WriteText("lsb062");
        yield return new WaitForSeconds(GetFloatFromFile("tms02135"));
        WriteText("lsb063");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show1Button("psa480", "S4089");
        
    }

    IEnumerator S4089()
    {
      
        PlayAudio("COMP620");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02136"));
        WriteText("lsb064x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02137"));
        WriteText("lsb064x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02138"));
        WriteText("lsb064x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02139"));
        WriteText("lsb065");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show1Button("psa481", "S4090");
        
    }

    IEnumerator S4090()
    {
      
        PlayAudio("COMP621");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02140"));
        WriteText("lsb066x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02141"));
        WriteText("lsb066x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02142"));
        WriteText("lsb066x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        // Both buttons name S4091, so the choice does not alter the path; S4091 and its two
        // buttons to S4092 follow the same pattern.
        Show2Buttons("psa482A", "S4091", "psa482B", "S4091");
        
    }

    IEnumerator S4091()
    {
      
        PlayAudio("COMP622");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02143"));
        WriteText("lsb067x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02144"));
        WriteText("lsb067x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show2Buttons("psa483A", "S4092", "psa483B", "S4092");
        
    }

    IEnumerator S4092()
    {
      
        PlayAudio("COMP623");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02145"));
        WriteText("lsb068x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02146"));
        WriteText("lsb068x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02147"));
        WriteText("lsb069x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02148"));
        WriteText("lsb069x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");

        // Shows one button to S4093 after the COMP618 loop starts.
        Show1Button("psa484", "S4093");
        
    }
    IEnumerator S4093()
    {
      
        PlayAudio("COMP624");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02149"));
        WriteText("lsb070");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618");
        Show1Button("psa485", "S4094");
        
    }

    IEnumerator S4094()
    {
      
        PlayAudio("COMP625");
        // Schedules stops for both background and loop. After seven text keys and the wait, the
        // background becomes DESERTBG02 while COMP618 is restarted.
        StartCoroutine("DelayedStopBG");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02150"));
        WriteText("lsb071x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02151"));
        WriteText("lsb071x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02152"));
        WriteText("lsb072x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02153"));
        WriteText("lsb072x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02154"));
        WriteText("lsb073x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02155"));
        WriteText("lsb073x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02156"));
        WriteText("lsb074");
        yield return new WaitUntil(() => isMainPlaying());
        PlayBGAudio("DESERTBG02");
        PlayLoopedAudio("COMP618");
        Show1Button("psa486", "S4095");
        
    }

    IEnumerator S4095()
    {
      
        PlayAudio("COMP626");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02157"));
        WriteText("lsb075x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02158"));
        WriteText("lsb075x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02159"));
        WriteText("lsb075x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02160"));
        WriteText("lsb076x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02161"));
        WriteText("lsb076x2");
        yield return new WaitUntil(() => isMainPlaying());
        // Switches the loop to COMP618B, which every later step in this file restarts, and sends
        // both buttons to S4096.
        PlayLoopedAudio("COMP618B");
        Show2Buttons("psa487A", "S4096", "psa487B", "S4096");
        
    }

    IEnumerator S4096()
    {
        // Plays nothing and writes no text; it only waits a fixed 1.5 s of scaled time before the
        // button. No DelayedStopLoop is started here, and S4098 and S4100 follow the same pattern.
        yield return new WaitForSeconds(1.5f);

        Show1Button("psa488", "S4097");
    }
    
    IEnumerator S4097()
    {
      
        PlayAudio("COMP627");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02162"));
        WriteText("lsb077");
        yield return new WaitForSeconds(GetFloatFromFile("tms02163"));
        WriteText("lsb078");
        yield return new WaitForSeconds(GetFloatFromFile("tms02164"));
        WriteText("lsb079x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02165"));
        WriteText("lsb079x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02166"));
        WriteText("lsb079x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02167"));
        WriteText("lsb079x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618B");
        Show1Button("psa489", "S4098");
        
    }

    IEnumerator S4098()
    {
        yield return new WaitForSeconds(1.5f);

        // Both buttons lead to S4099, so this choice, like the others with a single target, does
        // not change the path.
        Show2Buttons("psa489A", "S4099", "psa489B", "S4099");

    }

    IEnumerator S4099()
    {
      
        PlayAudio("COMP628");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02168"));
        WriteText("lsb080x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02169"));
        WriteText("lsb080x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02170"));
        WriteText("lsb080x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02171"));
        WriteText("lsb080x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618B");
        Show1Button("psa490", "S4100");

    }

    IEnumerator S4100()
    {
        yield return new WaitForSeconds(1.5f);

        // Follows S4099 with a 1.5 s pause and a single button to S4101.
        Show1Button("psa491", "S4101");
    }

    IEnumerator S4101()
    {
      
        // Writes three text keys and restarts COMP618B before offering one button to S4102.
        PlayAudio("COMP629");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02172"));
        WriteText("lsb081x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02173"));
        WriteText("lsb081x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02174"));
        WriteText("lsb082");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618B");
        Show1Button("psa492", "S4102");
        
    }

    IEnumerator S4102()
    {
      
        PlayAudio("COMP630");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02175"));
        WriteText("lsb083x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02176"));
        WriteText("lsb083x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02177"));
        WriteText("lsb084");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP618B");
        // Passes the chain on to S4103 through the psa493 button, after the same clip, text, wait
        // and COMP618B loop sequence as S4101.
        Show1Button("psa493", "S4103");
        
    }
}
