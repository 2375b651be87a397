/*
 * Checks the shipped language files, once per language. Every key in the main file is compared
 * with what SoundManager's private lookups return, reached through reflection. Chosen lines of the
 * add file are compared with what TextImporter placed in the puzzles.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The shipped language files, read by the game's own lookups.</summary>
public class DataTests : GameTest
{
    /// <summary>
    /// File names carry no extension: "english-main" reads english-main.txt under
    /// Host.ResourcesPath, one string per line.
    /// </summary>
    static string[] Lines(string file) => File.ReadAllLines(Path.Combine(Host.ResourcesPath, file + ".txt"));

    [Theory]
    [InlineData("english")]
    [InlineData("german")]
    public void EveryStoryKeyFindsItsOwnLineAndEveryTimingItsNumber(string language)
    {
        EnterGame(language);
        MethodInfo text = typeof(SoundManager).GetMethod("GetTextFromFile", BindingFlags.Instance | BindingFlags.NonPublic);
        MethodInfo timing = typeof(SoundManager).GetMethod("GetFloatFromFile", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (string line in Lines(language + "-main"))
        {
            // A line has the form [key]value. The key lies between the first character and the
            // first ']'. For "[ab]xy;" the key is "ab". Skipping its length plus both brackets
            // leaves "xy;", trimmed to "xy".
            string key = line.Substring(1, line.IndexOf(']') - 1);
            string value = line.Substring(key.Length + 2).TrimEnd(';');
            // A value that parses as a float (GameTest sets the invariant culture) is a timing and
            // must come back from GetFloatFromFile as that number. Any other value must come back
            // from GetTextFromFile unchanged.
            if (float.TryParse(value, out float seconds))
                Assert.Equal(seconds, timing.Invoke(SM, new object[] { key }));
            else
                Assert.Equal(value, text.Invoke(SM, new object[] { key }));
        }
    }

    [Theory]
    [InlineData("english")]
    [InlineData("german")]
    public void TextImporterFillsEveryPuzzleFromTheShippedFile(string language)
    {
        EnterGame(language);
        // Each add line's first six characters are dropped. The indexes below pick the lines
        // expected in the save text and each puzzle's solution, with multi-part solutions split on
        // ';'.
        string[] add = Lines(language + "-add").Select(l => l.Substring(6)).ToArray();
        TextImporter ti = Find("TextImporter").GetComponent<TextImporter>();
        Assert.Equal(add[0], SM.saveGameText);
        Assert.Equal(add[11].Split(';'), ti.OpenBeans.Manager.Solution);
        Assert.Equal(add[28], ti.PrepareTool.Manager.Solution);
        Assert.Equal(add[31].Split(';'), ti.NorthStar.Manager.Solution);
        Assert.Equal(add[41], ti.FindWater.SoundComposerMan.morseSolution);
        Assert.NotNull(ti.FindWater.MorseAudioSource.clip);
    }
}
