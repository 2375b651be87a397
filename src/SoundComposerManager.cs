using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The find-water sound composer. Its buttons compose a morse pattern of short (".") and long
/// ("-") signals; MorseAudioSource plays the clue. When the pattern equals morseSolution, the
/// fill-water word is revealed. A pattern that reaches the solution's length without matching is
/// cleared for a new try.
/// </summary>
public class SoundComposerManager : MonoBehaviour
{
    /// <summary>
    /// Set by TextImporter from the text file.
    /// </summary>
    public string morseSolution;
    public Text PatternText;
    public AudioSource MorseAudioSource;
    public FillWaterManager FillWaterMG;

    string pattern = string.Empty;
    bool isSolved = false;

    public void AddShort()
    {
        AddSignal(".");
    }

    public void AddLong()
    {
        AddSignal("-");
    }

    public void Clear()
    {
        pattern = string.Empty;
        PatternText.text = pattern;
    }

    /// <summary>
    /// Plays the morse clue from the start.
    /// </summary>
    public void PlayMorse()
    {
        MorseAudioSource.Play();
    }

    void AddSignal(string signal)
    {
        pattern += signal;
        PatternText.text = pattern;

        if (pattern == morseSolution)
        {
            // The word is revealed only on the first match.
            if (isSolved == false)
            {
                isSolved = true;
                FillWaterMG.RevealWord();
            }
        }
        else if (pattern.Length >= morseSolution.Length)
        {
            // Full length without a match: start over.
            Clear();
        }
    }
}
