using System;
using System.Globalization;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs the start's own scenes on a fresh host, with its PlayerPrefs (and the kept
/// notifications) in a folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.CreateDirectory(Folder);
        Host.Reset();
        Host.PrefsPath = Path.Combine(Folder, "prefs");
        Host.SiteAddress = null;
        Host.Platform = RuntimePlatform.LinuxPlayer;
        Host.Random = new System.Random(1);
        Scenes.SplitObb = false;
        Environment.SetEnvironmentVariable("GAME_OBB_DIR", null);
        Scenes.Register();
    }

    public void Dispose()
    {
        Host.Reset();
        Directory.Delete(Folder, true);
    }

    protected static GameObject Find(string name) => Host.Find(name);

    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    /// <summary>A click that must reach its button.</summary>
    protected static void Click(string name) => Assert.Null(Host.Click(Host.Find(name)));

    protected static void Type(string name, string text) => Assert.Null(Host.Type(Host.Find(name), text));

    protected static SoundManager SM => GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

    protected static string Story => SM.TextOutput.text;

    /// <summary>What the start's `look` command prints now.</summary>
    protected static string Look()
    {
        var output = new StringWriter();
        new View(output).Look();
        return output.ToString();
    }

    protected static void RunUntil(Func<bool> condition, float maxSeconds = 120) => Assert.True(Host.RunUntil(condition, maxSeconds));

    /// <summary>Starts from the logo as a player with a saved language, and runs the game scene's first frame.</summary>
    protected static void EnterGame(string language = "english")
    {
        PlayerPrefs.SetString("language", language);
        Host.LoadScene(0);
        RunUntil(() => Host.Scene == 2, 5);
        Host.Step();
    }

    /// <summary>
    /// Jumps to a segment the way a tester does: both holds down in the pause menu, the name typed,
    /// Go, resume. A puzzle the segment opened under the menu is closed by the first Resume, as
    /// Back closes it; the tasks button opens it again.
    /// </summary>
    protected static void Teleport(string segment)
    {
        Click("PauseButton");
        Host.PointerDown(Find("HoldShare"));
        Host.PointerDown(Find("HoldHuman"));
        Type("SelectSegmentInput", segment);
        Click("SelectSegment");
        Click("Resume");
        if (Time.timeScale == 0)
            Click("Resume");
    }
}
