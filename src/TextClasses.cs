/*
 * Serializable holder classes that pair int line numbers with UI components or manager objects, so
 * both can be set in the Unity inspector. The simple ones pair one Line with a Text,
 * EmailPreviewScript or OptionsSelect. The puzzle ones group a TextsLine with Texts, usually a
 * SelectionsLine with Options, sometimes an XXXWordLine, a manager and a SolutionLine. The classes
 * only hold data and declare no methods.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

/// <summary>
/// System.Serializable lets Unity show and save these fields when the class is used as a field type
/// on a MonoBehaviour.
/// </summary>
[System.Serializable]
public class TextClass
{

    public int Line;
    public Text TextHolder;

}
[System.Serializable]
public class EmailStringClass
{

    public int Line;
    public EmailPreviewScript Email;


}
[System.Serializable]
public class PuzzleClass
{

    public int Line;
    public OptionsSelect StringArray;
}

[System.Serializable]
public class OpenBeansTextClass
{
    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    /// <summary>
    /// XXXWordLine appears in OpenBeans, BuildJavelin, ClearChimney2, PrepareTool and FindWater,
    /// but not in BuildBow, ClearChimney or NorthStar.
    /// </summary>
    public int XXXWordLine;
    public OpenBeansManager Manager;
    public int SolutionLine;

}


[System.Serializable]
public class BuildJavelinTextClass
{
    /// <summary>
    /// One TextsLine goes with a whole Texts array, and one SelectionsLine with a whole Options
    /// array.
    /// </summary>
    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public int XXXWordLine;
    public BuildJavelinManager Manager;
    public int SolutionLine;

}


[System.Serializable]
public class BuildBowTextClass
{
    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public BuildBowManager Manager;
    public int SolutionLine;

}


[System.Serializable]
public class ClearChimney2TextClass
{

    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public int XXXWordLine;
    public SafeActionManager Manager;
    public int SolutionLine;

}




[System.Serializable]
public class ClearChimneyTextClass
{

    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public ClearChimneyManager Manager;
    public int SolutionLine;

}

[System.Serializable]
public class PrepareToolTextClass
{

    public int TextsLine;
    /// <summary>
    /// Unlike the other puzzle classes, Texts is a single Text, and there is no SelectionsLine or
    /// Options array.
    /// </summary>
    public Text Texts;
    public int XXXWordLine;
    public PrepareToolManager Manager;
    public int SolutionLine;

}
[System.Serializable]
public class NorthStarTextClass
{

    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public NorthStarManager Manager;
    public int SolutionLine;

}
[System.Serializable]
public class FindWaterTextClass
{
    public int TextsLine;
    public Text[] Texts;
    public int SelectionsLine;
    public OptionsSelect[] Options;
    public int XXXWordLine;
    public FillWaterManager Manager;
    public int SolutionLine;
    /// <summary>
    /// FindWaterTextClass adds three more pairs beyond the shared puzzle fields: button texts, a
    /// morse audio source and a sound composer manager, each with its own line number.
    /// </summary>
    public Text[] ButtonText;
    public int ButtonTextLine;
    public AudioSource MorseAudioSource;
    public int MorseFileLine;
    public SoundComposerManager SoundComposerMan;
    public int MorseSolutionLine;

}
