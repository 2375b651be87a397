using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs the prepare-the-tool puzzle on the MelodyCrypto panel: the start button opens the melody
/// game, and when MelodyCrypto reports the 9-tone round done, the revealed word is typed into its
/// field. The puzzle is solved when that field holds the solution.
/// </summary>
public class PrepareToolManager : MonoBehaviour
{
    public Text XXXXX;
    public string XXXWord;
    public string Solution;
    public MelodyCrypto MelodyCrypto;

    /// <summary>
    /// True while the melody game runs; MelodyCrypto's OnEnable restarts the game when the panel is
    /// reopened while this is set.
    /// </summary>
    public bool isDoingMelodyCrypto = false;
    bool isMelodyCryptoDone = false;
    bool isFinishing = false;

    void OnEnable()
    {
        // If the panel was closed while FinishMelodyCrypto was running, that coroutine has
        // stopped, so its end state is applied here directly.
        if (isFinishing == true)
        {
            XXXXX.text = XXXWord;
            isMelodyCryptoDone = true;
            isFinishing = false;
        }
    }

    /// <summary>
    /// Called by the panel's start button. Ignored while a run is in progress, while the word is
    /// being typed, or after the game has been completed once.
    /// </summary>
    public void StartMelodyCrypto()
    {
        if (isDoingMelodyCrypto == false && isFinishing == false && isMelodyCryptoDone == false)
        {
            isDoingMelodyCrypto = true;
            MelodyCrypto.StartMelodyCrypto();
        }
    }

    /// <summary>
    /// Called by MelodyCrypto after the 9-tone round is repeated correctly.
    /// </summary>
    public void EndMelodyCrypto()
    {
        isDoingMelodyCrypto = false;
        StartCoroutine(FinishMelodyCrypto());
    }

    /// <summary>
    /// Types the word one letter every 0.2 seconds, then waits 0.5 seconds. If the object is
    /// disabled midway, OnEnable sees isFinishing still set and finishes the state at once.
    /// </summary>
    IEnumerator FinishMelodyCrypto()
    {
        isFinishing = true;
        XXXXX.text = string.Empty;

        for (int i = 0; i < XXXWord.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            XXXXX.text += XXXWord[i];
        }
        yield return new WaitForSeconds(0.5f);

        isMelodyCryptoDone = true;
        isFinishing = false;
    }

    /// <summary>
    /// Returns 1 when the word field contains the solution and 0 otherwise.
    /// </summary>
    public int Check()
    {
        if (XXXXX.text.Contains(Solution))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
