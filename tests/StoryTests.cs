/*
 * Plays the story through the GameTest host and checks what it produces: the story text, the audio
 * clips, saved preferences, scheduled notifications and panel states. Teleport jumps to a named
 * segment so a test can start mid-story, and RunUntil advances game time until a condition holds
 * or a time limit runs out. Several tests reset the host and start again to check what carries
 * over between starts, such as the save point, the timed hold and the language. One test starts a
 * local GameSiteServer and points the host at it to check that story text is downloaded.
 */
using System;
using System.IO;
using System.Linq;
using GameSite;
using UnityEngine;
using UnityEngine.UI;
using UTNotifications;
using Xunit;

/// <summary>The story, timed breaks, the player's disconnect, retry, reset and teleport, and the panels.</summary>
public class StoryTests : GameTest
{
    /// <summary>
    /// True while either audio source is playing.
    /// </summary>
    static bool Voice => SM.Main.isPlaying || SM.Alt.isPlaying;

    /// <summary>
    /// Names the clip on the more recently started source, judged by the smaller playback time. If
    /// Main is at 2.0 s and Alt at 0.5 s, Alt's clip is returned. The result is null when only Alt
    /// is left and it has no clip.
    /// </summary>
    static string Clip => SM.Main.isPlaying && (!SM.Alt.isPlaying || SM.Main.time < SM.Alt.time) ? SM.Main.clip.name : SM.Alt.clip?.name;

    [Fact]
    public void StoryPlaysLinesVoiceAndChoicesAndGoesOnWithTheChosenSegment()
    {
        EnterGame();
        Click("Connect");
        Assert.Equal("COMP000", SM.Main.clip.name);
        RunUntil(() => Story.Contains("con07"), 10);
        Assert.True(Story.IndexOf("con01") < Story.IndexOf("con02"));
        RunUntil(() => SM.Button1.activeInHierarchy, 30);
        Assert.Contains("lsa004", Story);
        Assert.Equal("psa001", SM.Button1.GetComponentInChildren<Text>().text);
        Assert.True(SM.Loop.isPlaying);
        Assert.Equal("COMP002", SM.Loop.clip.name);

        Click("Button1");
        SM.Option1();
        // Splitting on the coloured choice text and skipping the first piece leaves one piece per
        // occurrence. The choice must therefore appear once, even though it was both clicked and
        // called directly.
        Assert.Single(Story.Split("psa001</color>").Skip(1));
        // The next clip must not have started after 0.9 s but must have started by 1.1 s, which
        // pins its delay to that window.
        Host.Run(0.9f);
        Assert.NotEqual("COMP003", Clip);
        Host.Run(0.2f);
        Assert.Equal("COMP003", Clip);
        RunUntil(() => Story.Contains("lsa005"), 5);

        Teleport("S3112");
        RunUntil(() => Story.Contains("lsa662x1"), 5);
        // The second line must not appear within 0.3 s of the first but must follow within another
        // second.
        Host.Run(0.3f);
        Assert.DoesNotContain("lsa662x2", Story);
        RunUntil(() => Story.Contains("lsa662x2"), 1);
    }

    [Fact]
    public void SavePointIsResumedOnTheNextStart()
    {
        EnterGame();
        Teleport("S0008");
        Assert.Equal("S0008", PlayerPrefs.GetString("E1-SavePoint"));
        Assert.Contains("-- progress saved --", Story);

        // Reloading the game scene without a reset must resume from S0008, so the opening line
        // lsa001x1 never appears.
        Host.LoadScene(2);
        Host.Step();
        Click("Connect");
        RunUntil(() => Story.Contains("lsa014"), 15);
        Assert.DoesNotContain("lsa001x1", Story);
    }

    [Fact]
    public void ChosenCodeIsPlayedBackByName()
    {
        EnterGame();
        Teleport("S0055");
        RunUntil(() => SM.Button3.activeInHierarchy, 60);
        Click("Button3");
        RunUntil(() => Story.Contains("lsa095Bx13") && SM.Button1.activeInHierarchy, 120);
        Click("Button1");
        // Waits up to 60 s for a clip whose name begins with codephrase, then checks that it is
        // the one matching the chosen code.
        RunUntil(() => Clip?.StartsWith("codephrase") == true, 60);
        Assert.Equal("codephrase03-woods1", Clip);
    }

    [Fact]
    public void TimedBreakSchedulesANotificationDisconnectsAndHoldsTheNextStartUntilItsTime()
    {
        EnterGame();
        Teleport("S2096");
        RunUntil(() => PlayerPrefs.HasKey("ToWait"), 60);
        // ToWait holds a DateTime in its ToBinary form as a string. The one scheduled notification
        // must fire at that same moment.
        DateTime due = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("ToWait")));
        // The five-second range leaves slack for game time that passed before the check.
        Assert.InRange((due - DateTime.Now).TotalSeconds, 13920, 13925);
        Assert.Equal(due, Manager.Scheduled().Single().time);
        // The save point has already moved on to the next segment, so the next start resumes after
        // the break.
        Assert.Equal("S2097", PlayerPrefs.GetString("E1-SavePoint"));
        Host.Run(4);
        Assert.Contains("off00", Story);
        float alpha = Find("MainCanvas").GetComponent<CanvasGroup>().alpha;
        RunUntil(() => Host.QuitRequested, 10);
        Assert.True(Find("MainCanvas").GetComponent<CanvasGroup>().alpha < 0.1f);

        Host.Reset();
        EnterGame();
        Click("Connect");
        // A start before the due time plays the COMP000E clip and the con06B line, then quits
        // again.
        Assert.Equal("COMP000E", SM.Main.clip.name);
        RunUntil(() => Host.QuitRequested, 20);
        Assert.Contains("con06B", Story);

        Host.Reset();
        // Setting the due time one second in the past lets the next start go on with the story.
        PlayerPrefs.SetString("ToWait", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        EnterGame();
        Click("Connect");
        RunUntil(() => Story.Contains("lsa408"), 20);
    }

    [Fact]
    public void PlayerDisconnectFadesOutAndQuits()
    {
        EnterGame();
        Click("Connect");
        Host.Run(2);
        Click("PauseButton");
        Click("Disconnect");
        // The disconnect choice is written into the story at once, before the fade-out lines and
        // the quit.
        Assert.Contains("psaDISCON", Story);
        RunUntil(() => Host.QuitRequested, 30);
        Assert.Contains("off01x4", Story);
        Assert.DoesNotContain("lsa001x1", Story);
    }

    [Fact]
    public void RetryAfterAFailedBranchReplaysTheTimedChoice()
    {
        EnterGame();
        Teleport("S0011");
        RunUntil(() => SM.RetryButton.activeInHierarchy, 100);
        Click("RetryButton");
        RunUntil(() => Story.Contains("lsa017"), 10);
        // The retry must replay the timed choice's clip, COMP009BR.
        Assert.Equal("COMP009BR", Clip);
    }

    [Fact]
    public void ResetKeepsOnlyTheLanguage()
    {
        EnterGame("german");
        Teleport("S0008");
        Host.Run(5);
        Click("PauseButton");
        Click("ResetGame");
        Host.Step();
        Assert.Equal("german", PlayerPrefs.GetString("language"));
        Assert.False(PlayerPrefs.HasKey("E1-SavePoint"));
        Assert.False(PlayerPrefs.HasKey("MinutesPlayed"));
        // The timer must be back near zero, within a tolerance of one decimal place.
        Assert.Equal(0f, SM.GetComponent<TimeCounter>().timer, 1);
        Assert.Equal("", Story);
    }

    [Fact]
    public void TeleporterShowsOnlyWhenBothHoldsAreDown()
    {
        EnterGame();
        Click("PauseButton");
        // Pressing and releasing HoldShare, then holding only HoldHuman, must not show the input.
        // It appears only once HoldShare is pressed again while HoldHuman is still held.
        Host.PointerDown(Find("HoldShare"));
        Host.PointerUp(Find("HoldShare"));
        Host.PointerDown(Find("HoldHuman"));
        Assert.False(Find("SelectSegmentInput").activeInHierarchy);
        Host.PointerDown(Find("HoldShare"));
        Assert.True(Find("SelectSegmentInput").activeInHierarchy);
    }

    [Fact]
    public void TextFileIsDownloadedFromTheSite()
    {
        string text = Path.Combine(Folder, "english.txt");
        // The site serves a copy of the English text with one entry changed, so the story shows
        // which source it used.
        File.WriteAllText(text, File.ReadAllText(Path.Combine(Host.ResourcesPath, "english-main.txt")).Replace("[con01]con01;", "[con01]downloaded con01;"));
        var site = new GameSiteServer(0, Path.Combine(Folder, "forms.txt"), text);
        site.Start();
        try
        {
            // The address uses the port reported by the server after Start.
            Host.SiteAddress = "http://127.0.0.1:" + site.Port;
            EnterGame();
            Teleport("TextFileDownload");
            Host.Step();
            Click("Connect");
            RunUntil(() => Story.Contains("con01"), 5);
            Assert.Contains("downloaded con01", Story);
        }
        finally
        {
            // Runs even when an assertion fails, so the server is always stopped.
            site.Stop();
        }
    }

    [Fact]
    public void PanelsOpenAndCloseInOrderAndPauseStopsTimeAndAudio()
    {
        EnterGame();
        Click("Connect");
        Host.Run(6);
        Click("TOButton");
        Assert.Equal(Story, Get<Text>("BigTextOutput").text);
        // The Look output shows story lines on their own indented lines.
        Assert.Contains("\n    con07\n", Look());
        Assert.False(Find("TasksButton").activeInHierarchy);
        // The first Escape closes the transcript panel without pausing. The second Escape pauses,
        // setting timeScale to 0 and stopping the voice.
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.False(Find("TOPanel").activeInHierarchy);
        Assert.True(Find("TasksButton").activeInHierarchy);
        Assert.Equal(1f, Time.timeScale);

        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Voice);
        string story = Story;
        // Three seconds of game time while paused must leave the story text unchanged.
        Host.Run(3);
        Assert.Equal(story, Story);
        Click("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Voice);
    }

    [Fact]
    public void TasksReopenTheRunningPuzzleAndBackOrEscapeCloseItWithoutPausing()
    {
        EnterGame();
        Teleport("S3039");
        Click("TasksButton");
        // The Tasks button opens the running puzzle's panel directly, not the task list.
        Assert.True(Find("BuildBowPanel").activeInHierarchy);
        Assert.False(Find("TasksPanel").activeInHierarchy);
        Click("BackButton");
        Assert.False(Find("BuildBowPanel").activeInHierarchy);
        Assert.True(Find("TasksButton").activeInHierarchy);
        Click("TasksButton");
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.False(Find("BuildBowPanel").activeInHierarchy);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TaskListButtonsStartTheirSegmentAndTheTasksButtonPulsesWhileThereAreTasks()
    {
        EnterGame();
        Host.Step();
        // Before any tasks exist the button's Animation is disabled, and Look shows no pulsing
        // marker.
        Assert.False(Find("TasksButton").GetComponent<Animation>().enabled);
        Assert.DoesNotContain("(pulsing)", Look());
        Teleport("S0035");
        // More than one child under TaskListButtonParent means a task button was added.
        RunUntil(() => Find("TaskListButtonParent").transform.childCount > 1, 60);
        Host.Step();
        Assert.True(Find("TasksButton").GetComponent<Animation>().enabled);
        Assert.Contains("button TasksButton \"Tasks\" (pulsing)", Look());
        Click("TasksButton");
        Assert.True(Find("TasksPanel").activeInHierarchy);
        // Finds the task button by its visible label rather than by name.
        GameObject goSouth = Host.Objects.First(o => o.activeInHierarchy && o.GetComponent<Button>() != null && o.GetComponentInChildren<Text>().text == "GO SOUTH");
        Assert.Null(Host.Click(goSouth));
        Assert.False(Find("TasksPanel").activeInHierarchy);
        // Clicking the task must start its segment within one second, changing the clip away from
        // COMP000.
        RunUntil(() => SM.Main.clip.name != "COMP000", 1);
        Assert.Contains(Host.Objects, o => o.name == "TaskButton(Clone)");
    }
}
