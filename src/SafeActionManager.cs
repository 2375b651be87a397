/*
 * Moves a scroll view through a puzzle sequence: StartSafeAction locks manual scrolling and Update
 * eases the view to the bottom, then starts SafeAction and a looped sound. When SafeAction calls
 * EndSafeAction, the view eases back up, FinishSafeAction types XXXWord into the XXXXX text one
 * character at a time and manual scrolling returns. Outside the sequence the view is held between
 * 0.62 and 1. Check reports 1 when six texts each contain their Solution entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SafeActionManager : MonoBehaviour
{
    public ScrollRect SR;
    public Text XXXXX;
    public Text Attach;
    public Text With;
    public Text To;
    public Text Fill;
    public Text Unclog;
    public string[] Solution;
    public string XXXWord;
    public SafeAction SafeAction;

    /// <summary>
    /// SafeAction.OnEnable reads this to decide whether to restart its level.
    /// </summary>
    public bool isDoingSafeAction = false;
    /// <summary>
    /// Once set, StartSafeAction does nothing, so the sequence runs only once.
    /// </summary>
    bool isSafeActionDone = false;
    bool isScrollingUp = false;
    bool isScrollingDown = false;
    /// <summary>
    /// If OnEnable finds this still set, it shows the whole word and completes the finish in one
    /// step.
    /// </summary>
    bool isFinishing = false;

    void Start()
    {
        SR.verticalNormalizedPosition = 1;
    }

    void OnEnable()
    {
        if (isFinishing == true)
        {
            XXXXX.text = XXXWord;
            isSafeActionDone = true;
            SR.vertical = true;
            isDoingSafeAction = false;
            isFinishing = false;
        }
    }
    void Update()
    {

        if (isDoingSafeAction == false)
        {
            SR.verticalNormalizedPosition = Mathf.Clamp(SR.verticalNormalizedPosition, 0.62f, 1f);
        }

        if (isDoingSafeAction == true && isScrollingDown == true)
        {
            SR.verticalNormalizedPosition = Mathf.Lerp(SR.verticalNormalizedPosition, 0, Time.deltaTime * 2.5f);

            // Lerp toward 0 slows as it nears it, so the 0.01 threshold ends the descent.
            if(SR.verticalNormalizedPosition < 0.01f)
            {
                isScrollingDown = false;
                SafeAction.StartSafeAction();
                GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlayLoopedAudio("safeaction-loop");
            }

        }
        if (isDoingSafeAction == true && isScrollingUp == true)
        {
            // The target 0.63 lies above the 0.62 threshold, so the ease-up always crosses it;
            // isScrollingUp is cleared in the same frame, so FinishSafeAction starts once.
            SR.verticalNormalizedPosition = Mathf.Lerp(SR.verticalNormalizedPosition, 0.63f, Time.deltaTime * 2.5f);

            if (SR.verticalNormalizedPosition > 0.62f)
            {
                StartCoroutine(FinishSafeAction());
                isScrollingUp = false;
                GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>().PlayLoopedAudio("COMP272");
            }
        }

    }

    public void StartSafeAction()
    {
        if(isDoingSafeAction == false && isSafeActionDone == false)
        {
            isDoingSafeAction = true;
            isScrollingDown = true;
            SR.vertical = false;
        }

    }

    public void EndSafeAction()
    {
        isScrollingUp = true;
    }

    public IEnumerator FinishSafeAction()
    {
        isFinishing = true;
        XXXXX.text = string.Empty;

        for(int i = 0; i < XXXWord.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            XXXXX.text += XXXWord[i];
        }
        yield return new WaitForSeconds(0.5f);

        
        isSafeActionDone = true;
        SR.vertical = true;
        isDoingSafeAction = false;
        isFinishing = false;
    }
    public int Check()
    {
        if(Attach.text.Contains(Solution[0]) && With.text.Contains(Solution[1]) && To.text.Contains(Solution[2]) && Fill.text.Contains(Solution[3])
            && XXXXX.text.Contains(Solution[4]) && Unclog.text.Contains(Solution[5]))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
