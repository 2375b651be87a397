/*
 * Check returns 1 when each of the four texts contains the Solution entry at the same index, else
 * 0; on start the scroll view is moved to the top.
 */
using UnityEngine;
using UnityEngine.UI;

public class NorthStarManager : MonoBehaviour
{
    public Text Text1;
    public Text Text2;
    public Text Text3;
    public Text Text4;
    public string[] Solution;

    void Start()
    {
        // Takes the first ScrollRect on this object or its children; a vertical normalized
        // position of 1 is the top of the content.
        GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
    }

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
