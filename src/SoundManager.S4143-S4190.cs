/*
 * Runs one stretch of a scripted sequence as a chain of Unity coroutines. Each step plays keyed
 * audio and writes keyed text at delays read through GetFloatFromFile. It then passes the name of
 * the step that follows to Show1Button, Show2Buttons or Show3Buttons, or starts that step directly
 * by name. Steps are linked only by string literals, so the compiler does not check the order.
 * PlayerPrefs holds the shared state: RPS_CYCLE counts five rounds of a three-choice loop, and
 * WATERNOTFILTERED picks one of two routes at a save point. Both routes meet again at S4180.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Steps are found through string literals that name them, as in StartCoroutine("S4147").
    /// Renaming a method here leaves those literals pointing at nothing, and the compiler reports
    /// no error.
    /// </summary>
    IEnumerator S4143()
    {
        // The audio starts first, and the text timer below counts from this moment.
        // DelayedStopLoop is started by name as a separate coroutine, so it runs alongside this
        // one and is not waited on.
        PlayAudio("COMP678");
        StartCoroutine("DelayedStopLoop");
        // Unity waits this many seconds before the text is written. WaitForSeconds uses scaled
        // time, so the wait stretches or halts with Time.timeScale.
        yield return new WaitForSeconds(GetFloatFromFile("tms02329"));
        WriteText("lsb188");
        // The lambda is polled once per frame, and nothing after it runs until isMainPlaying
        // returns true. If it never does, the step stalls here with no looped audio and no button.
        yield return new WaitUntil(() => isMainPlaying());

        // The looped audio and the button come only after that wait, and in this order, so the
        // button appears with the loop already started.
        PlayLoopedAudio("COMP654");
        // The second argument matches the method S4144, the step that follows this one.
        Show1Button("psa525", "S4144");
    }
    IEnumerator S4144()
    {
        PlayAudio("COMP679");
        StartCoroutine("DelayedStopLoop");
        // Consecutive waits add up. With delays of 2 and 3 seconds, the first text appears 2 s
        // after the audio starts and the second at 5 s.
        yield return new WaitForSeconds(GetFloatFromFile("tms02330"));
        WriteText("lsb190x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02331"));
        WriteText("lsb190x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        // The two choices name different steps, S4145 and S4146. Both of those end by starting
        // S4147, so the choice only changes the lines shown in between.
        Show2Buttons("psa526A", "S4145", "psa526B", "S4146");
    }
    IEnumerator S4145()
    {
        PlayAudio("COMP680");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02332"));
        WriteText("lsb192");
        yield return new WaitUntil(() => isMainPlaying());
        // Starts S4147 directly, with no button, once the wait above has finished. S4147 runs its
        // first segment, up to its first yield, before this call returns.
        StartCoroutine("S4147");
    }
    IEnumerator S4146()
    {
        PlayAudio("COMP681");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02333"));
        WriteText("lsb194");
        yield return new WaitForSeconds(GetFloatFromFile("tms02334"));
        WriteText("lsb195");
        yield return new WaitForSeconds(GetFloatFromFile("tms02335"));
        WriteText("lsb196");
        yield return new WaitUntil(() => isMainPlaying());
        // Joins S4147 in the same way as S4145, after three timed texts instead of one.
        StartCoroutine("S4147");
    }
    /// <summary>
    /// Writes seven texts in turn, each after the previous delay ends, then offers one button
    /// leading to S4148.
    /// </summary>
    IEnumerator S4147()
    {
        PlayAudio("COMP682");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02336"));
        WriteText("lsb197x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02337"));
        WriteText("lsb197x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02338"));
        WriteText("lsb198");
        yield return new WaitForSeconds(GetFloatFromFile("tms02339"));
        WriteText("lsb200x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02340"));
        WriteText("lsb200x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02341"));
        WriteText("lsb201x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02343"));
        WriteText("lsb202");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa527", "S4148");
    }
    IEnumerator S4148()
    {
        PlayAudio("COMP683");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02344"));
        WriteText("lsb203");
        yield return new WaitForSeconds(GetFloatFromFile("tms02345"));
        WriteText("lsb206x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02346"));
        WriteText("lsb206x2");
        yield return new WaitUntil(() => isMainPlaying());
        // Continues straight into S4149 without offering a button.
        StartCoroutine("S4149");
    }
    IEnumerator S4149()
    {
        // Unlike the steps around it, this one starts no DelayedStopLoop after its audio.
        PlayAudio("COMP684");
        yield return new WaitForSeconds(GetFloatFromFile("tms02347"));
        WriteText("lsb207");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        // Sets RPS_CYCLE to 1 before starting S4150, because S4150 reads the value in its first
        // segment, which runs inside this StartCoroutine call. Any value left in PlayerPrefs from
        // an earlier run is overwritten here.
        PlayerPrefs.SetInt("RPS_CYCLE",1);
        StartCoroutine("S4150");
    }

    /// <summary>
    /// Reads RPS_CYCLE to pick the round step that all three buttons lead to: 1 gives S4151, 2
    /// gives S4152, and so on up to 5, which gives S4155. All three choices name the same step, so
    /// the button picked does not change the path.
    /// </summary>
    IEnumerator S4150()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key. No branch handles 0 or any value outside
        // 1 to 5, so in that case no buttons appear and the coroutine simply ends.
        if (PlayerPrefs.GetInt("RPS_CYCLE") == 1)
        {
            
            Show3Buttons("psa528A", "S4151", "psa528B", "S4151", "psa528C", "S4151");
        }
        // These are separate ifs rather than else-ifs. Only one can match, because nothing between
        // the reads changes the stored value.
        if (PlayerPrefs.GetInt("RPS_CYCLE") == 2)
        {
            Show3Buttons("psa528A", "S4152", "psa528B", "S4152", "psa528C", "S4152");
        }
        if (PlayerPrefs.GetInt("RPS_CYCLE") == 3)
        {
            Show3Buttons("psa528A", "S4153", "psa528B", "S4153", "psa528C", "S4153");
        }
        if (PlayerPrefs.GetInt("RPS_CYCLE") == 4)
        {
            Show3Buttons("psa528A", "S4154", "psa528B", "S4154", "psa528C", "S4154");
        }
        if (PlayerPrefs.GetInt("RPS_CYCLE") == 5)
        {
            Show3Buttons("psa528A", "S4155", "psa528B", "S4155", "psa528C", "S4155");
        }
        // The buttons are shown before this yield. The yield waits one frame and is there so the
        // method is an iterator that StartCoroutine can run.
        yield return 0;
    }
    /// <summary>
    /// Round one of the five. It ends by advancing the counter and handing control back to the
    /// S4150 dispatcher.
    /// </summary>
    IEnumerator S4151()
    {
        PlayAudio("COMP685");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02348"));
        WriteText("lsb208");
        yield return new WaitForSeconds(GetFloatFromFile("tms02349"));
        WriteText("lsb208B");
        yield return new WaitForSeconds(GetFloatFromFile("tms02350"));
        WriteText("lsb207B");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        // The counter is advanced before S4150 restarts, so the dispatcher sees 2 and sends the
        // next round to S4152. The full trace is 1 to S4151, 2 to S4152, 3 to S4153, 4 to S4154,
        // then 5 to S4155.
        PlayerPrefs.SetInt("RPS_CYCLE", 2);
        StartCoroutine("S4150");
    }
    IEnumerator S4152()
    {
        PlayAudio("COMP686");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02351"));
        WriteText("lsb209");
        yield return new WaitForSeconds(GetFloatFromFile("tms02352"));
        WriteText("lsb208C");
        yield return new WaitForSeconds(GetFloatFromFile("tms02353"));
        WriteText("lsb207C");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        // With 3 stored, the dispatcher's next pass sends all three buttons to S4153.
        PlayerPrefs.SetInt("RPS_CYCLE", 3);
        StartCoroutine("S4150");
    }
    IEnumerator S4153()
    {
        PlayAudio("COMP687");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02354"));
        WriteText("lsb210");
        yield return new WaitForSeconds(GetFloatFromFile("tms02355"));
        WriteText("lsb208Dx1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02356"));
        WriteText("lsb208Dx2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02357"));
        // This round writes four numbered texts in a row before its closing line, each one timed
        // from the text before it.
        WriteText("lsb208Dx3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02358"));
        WriteText("lsb208Dx4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02359"));
        WriteText("lsb207D");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        // With 4 stored, the dispatcher's next pass leads to S4154.
        PlayerPrefs.SetInt("RPS_CYCLE", 4);
        StartCoroutine("S4150");
    }
    IEnumerator S4154()
    {
        PlayAudio("COMP688");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02360"));
        WriteText("lsb211x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02361"));
        WriteText("lsb211x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02362"));
        WriteText("lsb208Ex1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02364"));
        WriteText("lsb208Ex3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02365"));
        WriteText("lsb207E");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        // This is the last increment. The next dispatch reads 5 and leads to S4155.
        PlayerPrefs.SetInt("RPS_CYCLE", 5);
        StartCoroutine("S4150");
    }
    /// <summary>
    /// Final round. Unlike the other four rounds, it neither updates RPS_CYCLE nor restarts S4150.
    /// The counter stays at 5, and the chain leaves the loop through a single button to S4156.
    /// </summary>
    IEnumerator S4155()
    {
        PlayAudio("COMP689");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02366"));
        WriteText("lsb212x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02367"));
        WriteText("lsb212x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02368"));
        WriteText("lsb212x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02369"));
        WriteText("lsb213x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02370"));
        WriteText("lsb213x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02371"));
        WriteText("lsb214");
        yield return new WaitForSeconds(GetFloatFromFile("tms02372"));
        WriteText("lsb215");
        yield return new WaitForSeconds(GetFloatFromFile("tms02373"));
        WriteText("lsb216");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa529", "S4156");
    }
    /// <summary>
    /// Single-button steps follow from here to S4159, each looping COMP654 while its button is
    /// shown.
    /// </summary>
    IEnumerator S4156()
    {
        PlayAudio("COMP690");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02374"));
        WriteText("lsb217");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa530", "S4157");

    }
    /// <summary>
    /// Writes three texts at cumulative delays before the wait on isMainPlaying.
    /// </summary>
    IEnumerator S4157()
    {
        PlayAudio("COMP691");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02375"));
        WriteText("lsb218x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02376"));
        WriteText("lsb218x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02377"));
        WriteText("lsb218x3");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa531", "S4158");

    }
    IEnumerator S4158()
    {
        PlayAudio("COMP692");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02379"));
        WriteText("lsb219x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02380"));
        WriteText("lsb219x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02381"));
        WriteText("lsb220x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02382"));
        WriteText("lsb220x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa532", "S4159");

    }
    IEnumerator S4159()
    {
        PlayAudio("COMP693");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02383"));
        WriteText("lsb221");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa533", "S4160");
    }

    /// <summary>
    /// Chooses between two routes at a save point. The name passed to SaveGame is the step the
    /// route continues from.
    /// </summary>
    IEnumerator S4160()
    {
        // This is an exact, case-sensitive match on "true". Any other stored string, or no stored
        // value at all, takes the route to S4177.
        if (PlayerPrefs.GetString("WATERNOTFILTERED") == "true")
        {
            // Neither branch starts another coroutine. After SaveGame and DisconnectPush, this
            // method ends the chain it was part of.
            SaveGame("S4161");
            DisconnectPush(25200); // 7 hrs in seconds = 7 * 3600
        }

        else
        {
            SaveGame("S4177");
            DisconnectPush(25200); // 7 hrs in seconds
        }

        
        // A one-frame yield, present only so the method is an iterator.
        yield return 0;
    }

    /// <summary>
    /// Passes its own name to SaveGame, the same name S4160 saved, then starts the background
    /// audio. The 3-second wait is a fixed value, not one read through GetFloatFromFile.
    /// </summary>
    IEnumerator S4161()
    {
        SaveGame("S4161");
        PlayBGAudio("DESERTBG04");
        yield return new WaitForSeconds(3f);
        PlayLoopedAudio("COMP694");
        Show1Button("psa534", "S4162");
      
    }

    /// <summary>
    /// Uses a fixed 1-second wait and writes no text. The WaitUntil still gates the loop and the
    /// button.
    /// </summary>
    IEnumerator S4162()
    {
        PlayAudio("COMP696");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => isMainPlaying());
        // This route loops COMP694 instead of the COMP654 used before S4160.
        PlayLoopedAudio("COMP694");
        Show1Button("psa535", "S4163");
      
    }

    IEnumerator S4163()
    {
        PlayAudio("COMP697");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02384"));
        WriteText("lsb224");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP694");
        Show1Button("psa536", "S4164");
    }

    /// <summary>
    /// Five texts, each written after its own delay key, so the last one appears at the sum of all
    /// five delays.
    /// </summary>
    IEnumerator S4164()
    {
        PlayAudio("COMP698");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02385"));
        WriteText("lsb226x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02386"));
        WriteText("lsb226x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02387"));
        WriteText("lsb227");
        yield return new WaitForSeconds(GetFloatFromFile("tms02388"));
        WriteText("lsb228");
        yield return new WaitForSeconds(GetFloatFromFile("tms02389"));
        WriteText("lsb229");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP694");
        Show1Button("psa537", "S4165");
    }

    /// <summary>
    /// Plays no audio and writes no text. It shows its button after a fixed 1.5 s, a pattern
    /// repeated in S4169, S4176 and S4179.
    /// </summary>
    IEnumerator S4165()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa538", "S4166");
    }

    IEnumerator S4166()
    {
        PlayAudio("COMP699");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02390"));
        WriteText("lsb230");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP694");
        Show1Button("psa539", "S4167");
    }

    IEnumerator S4167()
    {
        PlayAudio("COMP700");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02391"));
        WriteText("lsb231");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP694");
        Show1Button("psa540", "S4168");
    }

    IEnumerator S4168()
    {
        PlayAudio("COMP701");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02392"));
        WriteText("lsb233");
        yield return new WaitForSeconds(GetFloatFromFile("tms02393"));
        WriteText("lsb234");
        yield return new WaitUntil(() => isMainPlaying());
        // Loops COMP695B here, where the neighbouring steps of this route loop COMP694.
        PlayLoopedAudio("COMP695B");
        Show1Button("psa541", "S4169");

    }

    IEnumerator S4169()
    {
        yield return new WaitForSeconds(1.5f);
        Show1Button("psa542", "S4170");
    }

    /// <summary>
    /// Saves S4171 as the step to continue from and calls DisconnectPush. It starts no further
    /// coroutine itself.
    /// </summary>
    IEnumerator S4170()
    {
        SaveGame("S4171");
        DisconnectPush(10800); // 3 * 3600
        yield return 0;
    }

    /// <summary>
    /// Re-saves its own name, as S4161 does. It starts background audio only and waits a fixed 4
    /// seconds before offering the button.
    /// </summary>
    IEnumerator S4171()
    {
        SaveGame("S4171");
        PlayBGAudio("DESERTBG04");
        yield return new WaitForSeconds(4f);
        Show1Button("psa543", "S4172");
    }

    /// <summary>
    /// Like S4149, this step starts no DelayedStopLoop after its audio.
    /// </summary>
    IEnumerator S4172()
    {
        PlayAudio("COMP702");
        yield return new WaitForSeconds(GetFloatFromFile("tms02394"));
        WriteText("lsb236");
        yield return new WaitUntil(() => isMainPlaying());
        // The loop goes back to COMP654 after the COMP694 and COMP695B stretch.
        PlayLoopedAudio("COMP654");

        Show1Button("psa544", "S4173");

    }

    IEnumerator S4173()
    {
        PlayAudio("COMP703");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02395"));
        WriteText("lsb237x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02396"));
        WriteText("lsb237x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        Show1Button("psa545", "S4174");
    }

    IEnumerator S4174()
    {
        PlayAudio("COMP704");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02397"));
        WriteText("lsb238x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02398"));
        WriteText("lsb238x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        Show1Button("psa546", "S4175");
    }

    IEnumerator S4175()
    {
        PlayAudio("COMP705");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02399"));
        WriteText("lsb239");
        yield return new WaitForSeconds(GetFloatFromFile("tms02400"));
        WriteText("lsb240x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02401"));
        WriteText("lsb240x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02402"));
        WriteText("lsb240x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02403"));
        WriteText("lsb240x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        Show1Button("psa547", "S4176");
    }

    IEnumerator S4176()
    {
        yield return new WaitForSeconds(1.5f);
        // Names S4180, where this route joins the one that begins at S4177.
        Show1Button("psa548", "S4180");
        

    }

    /// <summary>
    /// Re-saves its own name, then plays foreground and background audio together. It waits a fixed
    /// 1 s before the WaitUntil.
    /// </summary>
    IEnumerator S4177()
    {
        SaveGame("S4177");
        PlayAudio("COMP706");
        PlayBGAudio("DESERTBG04");
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa549", "S4178");
      
    }

    IEnumerator S4178()
    {
        PlayAudio("COMP707");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02404"));
        WriteText("lsb242");
        yield return new WaitForSeconds(GetFloatFromFile("tms02405"));
        WriteText("lsb243");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");

        Show1Button("psa550", "S4179");
    }

    IEnumerator S4179()
    {
        yield return new WaitForSeconds(1.5f);
        // The S4177 route joins S4180 here, the same step S4176 names.
        Show1Button("psa551", "S4180");
        
    }

    IEnumerator S4180()
    {
        PlayAudio("COMP708");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02406"));
        WriteText("lsb244");
        yield return new WaitForSeconds(GetFloatFromFile("tms02407"));
        WriteText("lsb245");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        
        // Both choices name S4181, so, as in S4150, the pick does not change the path.
        Show2Buttons("psa552A", "S4181", "psa552B", "S4181");
    }

    /// <summary>
    /// Writes eight texts at cumulative delays before the wait on isMainPlaying.
    /// </summary>
    IEnumerator S4181()
    {
        PlayAudio("COMP709");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02408"));
        WriteText("lsb246");
        yield return new WaitForSeconds(GetFloatFromFile("tms02409"));
        WriteText("lsb247x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02411"));
        WriteText("lsb248");
        yield return new WaitForSeconds(GetFloatFromFile("tms02412"));
        WriteText("lsb249x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02413"));
        WriteText("lsb249x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02414"));
        WriteText("lsb250");
        yield return new WaitForSeconds(GetFloatFromFile("tms02415"));
        WriteText("lsb251");
        yield return new WaitForSeconds(GetFloatFromFile("tms02416"));
        WriteText("lsb252");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP654");
        Show1Button("psa553", "S4182");
    }

    IEnumerator S4182()
    {
        PlayAudio("COMP711");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02417"));
        WriteText("lsb253x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02418"));
        WriteText("lsb253x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02419"));
        WriteText("lsb253x3");
        yield return new WaitUntil(() => isMainPlaying());
        // Switches the loop to COMP712, which the remaining steps keep, apart from S4183.
        PlayLoopedAudio("COMP712");
        Show1Button("psa554", "S4183");
    }

    IEnumerator S4183()
    {
        PlayAudio("COMP713");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02420"));
        WriteText("lsb254x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02421"));
        WriteText("lsb254x2");
        yield return new WaitUntil(() => isMainPlaying());
        // S4183 loops COMP712B. The next step returns to COMP712.
        PlayLoopedAudio("COMP712B");
        Show1Button("psa555", "S4184");

    }

    IEnumerator S4184()
    {
        PlayAudio("COMP714");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02422"));
        WriteText("lsb256x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02423"));
        WriteText("lsb256x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa556", "S4185");
    }

    IEnumerator S4185()
    {
        PlayAudio("COMP715");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02424"));
        WriteText("lsb257x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02425"));
        WriteText("lsb257x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa557", "S4186");
    }

    /// <summary>
    /// Six texts at cumulative delays, then one button leading to S4187.
    /// </summary>
    IEnumerator S4186()
    {
        PlayAudio("COMP716");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02426"));
        WriteText("lsb258");
        yield return new WaitForSeconds(GetFloatFromFile("tms02427"));
        WriteText("lsb259x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02428"));
        WriteText("lsb259x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02429"));
        WriteText("lsb259x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02430"));
        WriteText("lsb259x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02431"));
        WriteText("lsb260");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa558", "S4187");
    }

    IEnumerator S4187()
    {
        PlayAudio("COMP717");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02432"));
        WriteText("lsb261");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa559", "S4188");
    }

    /// <summary>
    /// Eight timed texts, each delay counted from the previous text.
    /// </summary>
    IEnumerator S4188()
    {
        PlayAudio("COMP718");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02433"));
        WriteText("lsb262");
        yield return new WaitForSeconds(GetFloatFromFile("tms02434"));
        WriteText("lsb263x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02436"));
        WriteText("lsb263x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02437"));
        WriteText("lsb263x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02438"));
        WriteText("lsb264x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02439"));
        WriteText("lsb264x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02440"));
        WriteText("lsb264x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02441"));
        WriteText("lsb264x4");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa560", "S4189");
    }

    /// <summary>
    /// Seven timed texts before the wait on isMainPlaying and the button to S4190.
    /// </summary>
    IEnumerator S4189()
    {
        PlayAudio("COMP719");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02442"));
        WriteText("lsb265x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02443"));
        WriteText("lsb265x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02444"));
        WriteText("lsb266x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02445"));
        WriteText("lsb266x2");
        yield return new WaitForSeconds(GetFloatFromFile("tms02446"));
        WriteText("lsb266x3");
        yield return new WaitForSeconds(GetFloatFromFile("tms02447"));
        WriteText("lsb266x4");
        yield return new WaitForSeconds(GetFloatFromFile("tms02448"));
        WriteText("lsb266x5");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        Show1Button("psa561", "S4190");
    }

    /// <summary>
    /// Five timed texts, then the loop and a single button.
    /// </summary>
    IEnumerator S4190()
    {
        PlayAudio("COMP720");
        StartCoroutine("DelayedStopLoop");
        yield return new WaitForSeconds(GetFloatFromFile("tms02449"));
        WriteText("lsb267");
        yield return new WaitForSeconds(GetFloatFromFile("tms02450"));
        WriteText("lsb268");
        yield return new WaitForSeconds(GetFloatFromFile("tms02451"));
        WriteText("lsb269x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02453"));
        WriteText("lsb270x1");
        yield return new WaitForSeconds(GetFloatFromFile("tms02454"));
        WriteText("lsb270x2");
        yield return new WaitUntil(() => isMainPlaying());
        PlayLoopedAudio("COMP712");
        // Hands on S4191 by name, as the earlier steps hand on theirs. A typo in such a literal
        // only shows up at run time.
        Show1Button("psa562", "S4191");
    }

}
