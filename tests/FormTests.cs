/*
 * Drives the pause-menu forms and the end-of-story survey through clicks and typing, then checks
 * what reached an in-process GameSiteServer and what was logged to Host.AnalyticsEvents. Each test
 * points Host.SiteAddress either at the running server, where requests are recorded in
 * site.Received, or at a closed port, so the form's error path runs. WWW keeps each request's
 * path, so the game's own addresses reach whichever server is set. Each send is followed by
 * Host.Step before its outcome is checked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GameSite;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The survey and the age and gender picks after it, mail a friend, chapter-2 interest,
/// sharing and rating, play time, and clicks through a round button's corners. The site
/// stand-in runs in-process; a site that was started and stopped stands for a site down.
/// </summary>
public class FormTests : GameTest, IDisposable
{
    /// <summary>
    /// Started in the constructor and stopped in Dispose, so every test here has a live server; its
    /// Port is read only after Start.
    /// </summary>
    readonly GameSiteServer site = new GameSiteServer(0, null, null);

    public FormTests()
    {
        site.Start();
    }

    /// <summary>
    /// Hides GameTest.Dispose with new. Because the class lists IDisposable again, xUnit's call
    /// reaches this method, which stops the server before the base resets the host and deletes the
    /// folder.
    /// </summary>
    public new void Dispose()
    {
        site.Stop();
        base.Dispose();
    }

    /// <summary>
    /// Only scheme, host and port come from here; WWW appends the request's own path and query, so
    /// "/survey.php" still reaches this server.
    /// </summary>
    void SiteUp() => Host.SiteAddress = "http://127.0.0.1:" + site.Port;

    /// <summary>
    /// Takes the port of a server stopped right after starting, so requests sent there are expected
    /// to fail and WWW returns error text instead of a body.
    /// </summary>
    static void SiteDown()
    {
        var gone = new GameSiteServer(0, null, null);
        gone.Start();
        gone.Stop();
        Host.SiteAddress = "http://127.0.0.1:" + gone.Port;
    }

    /// <summary>
    /// Single fails the test when the path was posted zero times or more than once.
    /// </summary>
    Dictionary<string, string> Posted(string path) => site.Received.Single(r => r.Path == path).Fields;

    static bool Shown(string name) => Find(name).activeInHierarchy;

    static bool Unlocked(string name) => Get<Selectable>(name).interactable;

    /// <summary>A click that must not reach its button.</summary>
    static void Refused(string name) => Assert.NotNull(Host.Click(Find(name)));

    /// <summary>
    /// Enters the game and opens the pause menu, from which the mail, chapter-2 and share panels
    /// are reached.
    /// </summary>
    static void OpenPauseMenu()
    {
        EnterGame();
        Click("PauseButton");
    }

    /// <summary>From the story's end: the codename, the quick part and every page up to Send.</summary>
    static void AnswerSurvey()
    {
        // S4258 leads to the survey; up to 40 seconds of play are run until it appears.
        EnterGame();
        Teleport("S4258");
        RunUntil(() => Shown("Survey"), 40);
        // Begin stays locked until a codename is typed; each Step lets the UI apply its new state
        // before the next click is tried.
        Host.Step();
        Refused("SurveyBegin");
        Type("Codename", "Fox");
        Host.Step();
        Click("SurveyBegin");
        Click("SurveyToggle1B");
        // The quick part is still shown at 14.5 s and gone 0.6 s later, so it closes by itself in
        // between and page 2 takes its place.
        Host.Run(14.5f);
        Assert.True(Shown("SurveyQuickPart"));
        Host.Run(0.6f);
        Assert.False(Shown("SurveyQuickPart"));
        Assert.True(Shown("SurveyPage2"));

        Type("SurveyInput2", "The fire");
        Click("SurveyNext2");
        Click("SurveyToggle3C");
        Type("SurveyAdd3", "the stars");
        Click("SurveyNext3");
        // Back from page 4 must show page 3 again and hide page 4, after which Next3 still works.
        Click("SurveyBack4");
        Assert.True(Shown("SurveyPage3"));
        Assert.False(Shown("SurveyPage4"));
        Click("SurveyNext3");
        Click("SurveyNext4");
        Type("SurveyInput5", "The stranger");
        // Pages 5 to 9 are passed without picks, so their default answers are the ones posted.
        foreach (int page in new[] { 5, 6, 7, 8, 9 })
            Click("SurveyNext" + page);
        Host.Step();
        // Page 10's Next stays locked while its input is empty.
        Refused("SurveyNext10");
        Type("SurveyInput10", "a friend");
        Host.Step();
        Click("SurveyNext10");
        Type("SurveyInput11", "More please");
    }

    [Fact]
    public void SurveySendsEveryAnswerAndThePlayTimeAndCanBeSentAgainAfterAFailure()
    {
        // The first send goes to the closed port: the error shows, thanks stays hidden and Send
        // stays visible for another try.
        SiteDown();
        AnswerSurvey();
        // Read before sending so the posted time field can be compared; it is formatted with two
        // decimals, so 1.234 minutes must read "1.23".
        float minutes = PlayerPrefs.GetFloat("MinutesPlayed");
        Click("SurveySend");
        Host.Step();
        Assert.True(Shown("SurveyError"));
        Assert.False(Shown("SurveyThanks"));
        Assert.True(Shown("SurveySend"));

        // Retry reaches the live server; thanks replaces both the error and the last page.
        SiteUp();
        Click("SurveyRetry");
        Host.Step();
        Assert.False(Shown("SurveyError"));
        Assert.True(Shown("SurveyThanks"));
        Assert.False(Shown("SurveyPage11"));
        // Empty Add fields are still posted. Ans8 carries a whole sentence rather than a short
        // label.
        var expected = new Dictionary<string, string>
        {
            ["CodeName"] = "Fox", ["Toggle1"] = "Curious", ["Input2"] = "The fire", ["Toggle3"] = "Too hard",
            ["Add3"] = "the stars", ["Toggle4"] = "Yes", ["Add4"] = "", ["Input5"] = "The stranger", ["Toggle6"] = "Yes",
            ["Add6"] = "", ["Toggle7"] = "Just right", ["Add7"] = "", ["Ans8"] = "It's great as it is. I wouldn't change anything.",
            ["Toggle9"] = "Yes", ["Input10"] = "a friend", ["Input11"] = "More please", ["time"] = minutes.ToString("0.00"),
        };
        Assert.Equal(expected, Posted("/survey.php"));
    }

    [Fact]
    public void MailAFriendNeedsThreeFieldsAndAnAddressShowsThePreviewAndPostsOrUnlocks()
    {
        OpenPauseMenu();
        Click("MailFriendButton");
        Type("YourName", "Ann");
        Type("FriendsName", "Bob");
        // An address with no dot after the @, with no @, or empty keeps Preview locked even with
        // both names filled.
        foreach (string address in new[] { "bob@example", "bob.example.org", "" })
        {
            Type("FriendsEmail", address);
            Host.Step();
            Refused("PreviewMail");
        }
        Type("FriendsEmail", "bob@example.org");
        // With a valid address, clearing the sender's name locks Preview again, so all three
        // fields are required.
        Type("YourName", "");
        Host.Step();
        Refused("PreviewMail");
        Type("YourName", "Ann");
        Host.Step();
        Click("PreviewMail");
        Assert.Equal("Hi Bob,", Get<Text>("MailHeader").text);
        Assert.Equal("Ann wants to share a game with you. (mail body placeholder)", Get<Text>("MailBody").text);
        Assert.Equal("Greetings from Ann", Get<Text>("MailFooter").text);

        SiteDown();
        // Send locks while the request runs. On failure it unlocks and the preview stays, so the
        // same mail can be sent again.
        Click("SendMail");
        Assert.False(Unlocked("SendMail"));
        Host.Step();
        Assert.True(Unlocked("SendMail"));
        Assert.True(Shown("MailPreview"));
        Assert.False(Shown("MailSent"));

        SiteUp();
        Click("SendMail");
        Host.Step();
        Assert.True(Shown("MailSent"));
        Assert.False(Shown("MailPreview"));
        var expected = new Dictionary<string, string> { ["MyName"] = "Ann", ["FriendsName"] = "Bob", ["FriendsEmail"] = "bob@example.org", ["language"] = "english" };
        Assert.Equal(expected, Posted("/mailafriend.php"));
    }

    [Fact]
    public void ChapterTwoInterestSendsItsEventThenTheAddressAndReturnsAfterTwoSecondsOrUnlocks()
    {
        OpenPauseMenu();
        Click("Chapter2Button");
        Click("Interested");
        // Interested logs exactly one CH2Interest event with isInterested true and leaves the
        // chapter-2 panel for the mail form.
        var (name, values) = Assert.Single(Host.AnalyticsEvents);
        Assert.Equal("CH2Interest", name);
        Assert.Equal(true, values["isInterested"]);
        Assert.False(Shown("Chapter2Panel"));
        Type("Chapter2Email", "ann@example.org");

        SiteDown();
        Click("Chapter2Send");
        // Send and Back both lock during the request, and both unlock after a failure.
        Assert.False(Unlocked("Chapter2Send") || Unlocked("Chapter2Back"));
        Host.Step();
        Assert.True(Unlocked("Chapter2Send") && Unlocked("Chapter2Back"));
        Assert.False(Shown("Chapter2Thanks"));

        SiteUp();
        Click("Chapter2Send");
        Host.Step();
        Assert.True(Shown("Chapter2Thanks"));
        Assert.Equal("ann@example.org", Posted("/tgwstw_leavemail.php")["email"]);
        // Two seconds after thanks, the mail panel closes back to the chapter-2 panel. At 1.9 s it
        // is still open with Send locked; by 2.1 s it is gone and both buttons are unlocked.
        Host.Run(1.9f);
        Assert.True(Shown("Chapter2MailPanel"));
        Assert.False(Unlocked("Chapter2Send"));
        Host.Run(0.2f);
        Assert.False(Shown("Chapter2MailPanel"));
        Assert.True(Shown("Chapter2Panel"));
        Assert.True(Unlocked("Chapter2Send") && Unlocked("Chapter2Back"));
    }

    [Fact]
    public void AgeAndGenderPicksEnableContinueWhichSendsThem()
    {
        SiteUp();
        AnswerSurvey();
        Click("SurveySend");
        Host.Step();
        // A gender pick alone leaves Continue locked, and the picked button locks itself.
        Click("PickMale");
        Host.Step();
        Refused("AgeGenderContinue");
        Refused("PickMale");
        // Later picks replace earlier ones: 30 after 40 and Female after Male unlock the earlier
        // buttons and lock the new ones. Only the last pick of each kind is logged.
        Click("PickAge40");
        Click("PickAge30");
        Click("PickFemale");
        Host.Step();
        Assert.True(Unlocked("PickMale") && Unlocked("PickAge40"));
        Refused("PickAge30");
        Click("AgeGenderContinue");
        // Continue logs one GenderAndAge event, with Age as an integer, and closes the survey.
        var (name, values) = Assert.Single(Host.AnalyticsEvents);
        Assert.Equal("GenderAndAge", name);
        Assert.Equal("Female", values["Gender"]);
        Assert.Equal(30, values["Age"]);
        Assert.False(Shown("Survey"));
    }

    [Fact]
    public void RateOpensTheReviewPageOrTheStorePageBySplitObbAndShareOpensFacebookAndTwitter()
    {
        OpenPauseMenu();
        // The pointer rests on the opaque centre of the round share button, so clicks there reach
        // it.
        Host.SetPointer(540, 300);
        Click("ShareButton");
        Click("Rate");
        Click("ShareFB");
        Click("ShareTwitter");
        // Rate and the two share buttons each open one URL, recorded in click order.
        Assert.Equal("http://game-site.example/post-review/", Host.OpenedUrls[0]);
        Assert.StartsWith("https://www.facebook.com/sharer/sharer.php?u=", Host.OpenedUrls[1]);
        Assert.StartsWith("http://twitter.com/home?status=", Host.OpenedUrls[2]);

        // Second run as a split-OBB build: an obb file in the folder named by GAME_OBB_DIR makes
        // Rate open the store page instead, as the only URL.
        Host.Reset();
        Scenes.SplitObb = true;
        File.WriteAllText(Path.Combine(Folder, "main.7.game.obb"), "");
        Environment.SetEnvironmentVariable("GAME_OBB_DIR", Folder);
        OpenPauseMenu();
        Host.SetPointer(540, 300);
        Click("ShareButton");
        Click("Rate");
        Assert.StartsWith("http://play.google.com/store/apps/details?id=", Assert.Single(Host.OpenedUrls));
    }

    [Fact]
    public void PlayTimeCountsOutsidePauseIsSavedOnQuitAndAtTheStorysEndOnceAndResetClearsIt()
    {
        EnterGame();
        TimeCounter counter = SM.GetComponent<TimeCounter>();
        // The 30 s of play count; the 10 s inside the pause menu do not, so the timer reads about
        // 30 after resuming.
        Host.Run(30);
        Click("PauseButton");
        Host.Run(10);
        Click("Resume");
        Assert.Equal(30, counter.timer, 1);
        // Quitting saves the session in minutes: 30 s gives 0.5.
        Application.Quit();
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("MinutesPlayed"), 2);

        Host.Reset();
        EnterGame();
        // Real time since entering covers the run up to the survey, which is the session this
        // second pass adds.
        float entered = Time.realtimeSinceStartup;
        counter = SM.GetComponent<TimeCounter>();
        Teleport("S4258");
        RunUntil(() => Shown("Survey"), 40);
        Host.Run(1);
        float session = (Time.realtimeSinceStartup - entered) / 60;
        // At the story's end the time is saved: saved minutes plus what the counter still holds
        // must equal the earlier 0.5 plus this session.
        Assert.Equal(0.5f + session, PlayerPrefs.GetFloat("MinutesPlayed") + counter.timer / 60, 2);
        // A quit after that must not add the already saved time a second time.
        Application.Quit();
        Assert.Equal(0.5f + session, PlayerPrefs.GetFloat("MinutesPlayed"), 2);

        Host.Reset();
        EnterGame();
        Host.Run(5);
        Click("PauseButton");
        // Resetting the game deletes the saved play time rather than zeroing it.
        Click("ResetGame");
        Host.Step();
        Assert.False(PlayerPrefs.HasKey("MinutesPlayed"));
    }

    [Fact]
    public void AClickOnTheRoundShareButtonsTransparentCornerPassesThrough()
    {
        OpenPauseMenu();
        // 505,265 lies on a transparent corner of the round button, so the click is refused and
        // the panel stays closed; the centre at 540,300 opens it.
        Host.SetPointer(505, 265);
        Refused("ShareButton");
        Assert.False(Shown("SharePanel"));
        Host.SetPointer(540, 300);
        Click("ShareButton");
        Assert.True(Shown("SharePanel"));
    }
}
