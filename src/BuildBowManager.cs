using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Checks the build-the-bow puzzle: each of the four answer texts must hold its solution part.
/// </summary>
public class BuildBowManager : MonoBehaviour
{
    public Text Text1;
    public Text Text2;
    public Text Text3;
    public Text Text4;
    public string[] Solution;

    /// <summary>
    /// Returns 1 only if each field contains its solution string; extra text still passes.
    /// </summary>
    public int Check()
    {
        if (Text1.text.Contains(Solution[0]) && Text2.text.Contains(Solution[1]) && Text3.text.Contains(Solution[2]) && Text4.text.Contains(Solution[3]))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
