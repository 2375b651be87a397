using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs the fill-water puzzle. The hidden word shows as the placeholder "XXXXX" until the player
/// composes the morse pattern in SoundComposerManager, which types XXXWord into it; the puzzle is
/// solved when the three answer texts and the revealed word all hold their solution parts.
/// </summary>
public class FillWaterManager : MonoBehaviour
{
    public Text Text1;
    public Text Text2;
    public Text Text3;
    public Text XXXXX;
    public string XXXWord;
    /// <summary>
    /// Four entries in text order; the hidden word is at index 2, between Text2 and Text3.
    /// </summary>
    public string[] Solution;

    bool isWordRevealed = false;
    bool isFinishing = false;

    void OnEnable()
    {
        // If the panel was closed while FinishRevealWord was running, that coroutine has stopped,
        // so its end state is applied here directly.
        if (isFinishing == true)
        {
            XXXXX.text = XXXWord;
            isWordRevealed = true;
            isFinishing = false;
        }
    }

    /// <summary>
    /// Called by SoundComposerManager when the pattern matches. Ignored while the word is being
    /// typed or once it has been revealed.
    /// </summary>
    public void RevealWord()
    {
        if (isFinishing == false && isWordRevealed == false)
        {
            StartCoroutine(FinishRevealWord());
        }
    }

    /// <summary>
    /// Types the word one letter every 0.2 seconds, then waits 0.5 seconds. If the object is
    /// disabled midway, OnEnable sees isFinishing still set and finishes the state at once.
    /// </summary>
    IEnumerator FinishRevealWord()
    {
        isFinishing = true;
        XXXXX.text = string.Empty;

        for (int i = 0; i < XXXWord.Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            XXXXX.text += XXXWord[i];
        }
        yield return new WaitForSeconds(0.5f);

        isWordRevealed = true;
        isFinishing = false;
    }

    /// <summary>
    /// Returns 1 when each field contains its solution part and 0 otherwise. It tests containment,
    /// not equality, so extra text in a field still passes.
    /// </summary>
    public int Check()
    {
        if (Text1.text.Contains(Solution[0]) && Text2.text.Contains(Solution[1]) && XXXXX.text.Contains(Solution[2]) && Text3.text.Contains(Solution[3]))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
