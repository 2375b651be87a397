/*
 * Drives the start scene and the intro through the GameTest host, with one test per path. Each
 * test begins from its own scene load and resets the host mid-test when it needs a second start.
 * Saved language, a split-build flag, an expansion file found through an environment variable, and
 * the platform setting choose which branch the start scene takes. Later steps assert on the scene
 * index, on which panels are active and on saved preferences.
 */
using System;
using System.IO;
using Player;
using UnityEngine;
using UTNotifications;
using Xunit;

/// <summary>The logo switch, the expansion-file check, the language choice and the intro panels.</summary>
public class StartTests : GameTest
{
    void ShowLogo()
    {
        // Loads scene 0 and then runs a little over three seconds of game time, so the scene has
        // moved on by the time callers check it.
        Host.LoadScene(0);
        Host.Run(3.1f);
    }

    [Fact]
    public void LogoGoesToIntroForANewPlayerAndToTheGameWithASavedLanguage()
    {
        ShowLogo();
        // With no saved language the start scene leads to scene 1, not to the game.
        Assert.Equal(1, Host.Scene);

        PlayerPrefs.SetString("language", "english");
        Host.Reset();
        ShowLogo();
        Assert.Equal(2, Host.Scene);
        // The check is on exactly one tagged object, so passing through the start scene a second
        // time must not add a duplicate.
        Assert.Single(GameObject.FindGameObjectsWithTag("GlobalVariables"));
    }

    [Fact]
    public void SplitBuildWithoutExpansionFileShowsTheErrorAndQuits()
    {
        Scenes.SplitObb = true;
        ShowLogo();
        // Without the expansion file the start scene stays at index 0 instead of moving on.
        Assert.Equal(0, Host.Scene);
        Assert.True(Find("OBBErrorPanel").activeInHierarchy);
        Assert.False(Find("OBBSuccessPanel").activeInHierarchy);
        Click("OBBQuitButton");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SplitBuildWithExpansionFileShowsSuccessAndGoesOn()
    {
        Scenes.SplitObb = true;
        // An empty file is enough here, because only its presence in the folder named by
        // GAME_OBB_DIR matters.
        File.WriteAllText(Path.Combine(Folder, "main.7.game.obb"), "");
        Environment.SetEnvironmentVariable("GAME_OBB_DIR", Folder);
        Host.LoadScene(0);
        // A single step is enough for the success panel to show, and the scene change only comes
        // after the further three seconds.
        Host.Step();
        Assert.True(Find("OBBSuccessPanel").activeInHierarchy);
        Host.Run(3f);
        Assert.Equal(1, Host.Scene);
    }

    [Fact]
    public void LanguageChoiceWrapsAndIsSavedAndShownInGermanEverywhere()
    {
        ShowLogo();
        Click("LanguageLeft");
        // Pressing Left from the default English gives Deutsch, and Right goes back. A second
        // Right then leaves German selected, which LanguageDone saves as "german".
        Assert.Equal("Deutsch", Get<UnityEngine.UI.Text>("LanguageText").text);
        Click("LanguageRight");
        Assert.Equal("English", Get<UnityEngine.UI.Text>("LanguageText").text);
        Click("LanguageRight");
        Click("LanguageDone");
        Assert.Equal("german", PlayerPrefs.GetString("language"));
        Assert.True(Find("HeadphonesPanel").activeInHierarchy);

        Host.Reset();
        Host.LoadScene(0);
        Host.Step();
        // After a reset the saved choice already applies on the first frame of the start scene, so
        // the title there is German.
        Assert.Equal("- Verlust -", Get<UnityEngine.UI.Text>("Title").text);
    }

    [Fact]
    public void LanguageChangedInTheGameReloadsTheStoryText()
    {
        EnterGame();
        Click("PauseButton");
        Click("OptionsButton");
        Host.Step();
        Click("LanguageRight");
        Click("SetLanguage");
        Click("Resume");
        Click("Connect");
        RunUntil(() => Story.Contains("con01"), 5);
        // German story lines carry a "(DE)" prefix, which shows that the story text was reloaded
        // after the in-game change.
        Assert.Contains("(DE) con01", Story);
    }

    [Fact]
    public void IntroPanelsLeadToTheGame()
    {
        ShowLogo();
        Click("LanguageDone");
        Click("HeadphonesContinue");
        Click("StorylineContinue");
        Host.Step();
        Assert.Equal(2, Host.Scene);
    }

    [Fact]
    public void OnIPhoneTheNotificationPanelSetsUpNotificationsAndTheBadge()
    {
        Host.Platform = RuntimePlatform.IPhonePlayer;
        // This notification is due one second in the past, so it already exists when the intro
        // panels run.
        Manager.Instance.ScheduleNotification(DateTime.Now.AddSeconds(-1), "t", "Incoming message", 1, null, "p", -1);
        ShowLogo();
        Click("LanguageDone");
        Click("HeadphonesContinue");
        Click("StorylineContinue");
        Assert.True(Find("iosBadge").activeInHierarchy);
        Click("AllowNotifications");
        // Allowing notifications empties the scheduled list.
        Assert.Empty(Manager.Scheduled());
        RunUntil(() => Host.Scene == 2, 2);

        // The second part gives the player a save point and a new overdue notification. Loading
        // scene 2 directly must then set the badge count to 1.
        PlayerPrefs.SetString("E1-SavePoint", "S0008");
        Manager.Instance.ScheduleNotification(DateTime.Now.AddSeconds(-1), "t", "Incoming message", 1, null, "p", -1);
        Host.LoadScene(2);
        Assert.Equal(1, Manager.Instance.Badge);
    }
}
