/*
 * Plays the puzzles through the same pointer, click and typing calls a player makes, after jumping
 * to each puzzle's segment. It checks solutions, failure resets, story progress, save points and
 * analytics events. Helpers build on one another: OpenPuzzle enters and teleports, Swipe and
 * Choose turn option selectors, Drag moves circle pieces, Repeat replays the melody and Dial stops
 * the safe at chosen codes. Progress is judged by a story key appearing in SM's text or by the
 * save point kept in PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The hunting game, the shooting stag, the puzzles, skipping and their texts.</summary>
public class PuzzleTests : GameTest
{
    /// <summary>Jumps to the segment that opens a puzzle and opens the puzzle again from the tasks button.</summary>
    static void OpenPuzzle(string segment, string panel)
    {
        // Teleport closes a puzzle its segment opened, so the tasks button reopens it; the last
        // Step lets the panel run its first frame before any input.
        EnterGame();
        Teleport(segment);
        Click("TasksButton");
        Assert.True(Find(panel).activeInHierarchy);
        Host.Step();
    }

    /// <summary>A horizontal swipe on a selector: right (dx &gt; 0) goes back an option, left on.</summary>
    static void Swipe(string selector, float dx)
    {
        // Pointer down, a frame, a move by dx, a frame, then pointer up: the selector judges the
        // swipe by the pointer's travel between down and up.
        Host.SetPointer(500, 500);
        Assert.Null(Host.PointerDown(Find(selector)));
        Host.Step();
        Host.SetPointer(500 + dx, 500);
        Host.Step();
        Assert.Null(Host.PointerUp(Find(selector)));
    }

    /// <summary>The text an object shows: its own, or its label's.</summary>
    static string Shown(string name) => Find(name).GetComponentInChildren<Text>().text;

    /// <summary>Swipes each selector prefix1, prefix2 ... left until it shows its answer.</summary>
    static void Choose(string prefix, params string[] answers)
    {
        for (int i = 0; i < answers.Length; i++)
        {
            string name = prefix + (i + 1);
            // At most four swipes per selector, enough to pass through four options once; if the
            // answer is not reached, the assert below fails.
            for (int n = 0; n < 4 && Shown(name) != answers[i]; n++)
                Swipe(name, -200);
            Assert.Equal(answers[i], Shown(name));
        }
    }

    [Fact]
    public void SelectorSwipesWrapAroundAndMarkTheirDot()
    {
        // Swiping right from option 0 wraps to option 3, the last of four, turns dot 3 red and dot
        // 0 white; a left swipe then wraps back to 0.
        OpenPuzzle("S3039", "BuildBowPanel");
        OptionsSelect select = Get<OptionsSelect>("BowSelect1");
        Assert.Equal(select.Options[0], Shown("BowSelect1"));

        Swipe("BowSelect1", 200);
        Assert.Equal(3, select.position);
        Assert.Equal(select.Options[3], Shown("BowSelect1"));
        Assert.Equal(new Color(1, 0, 0), select.Dots[3].color);
        Assert.Equal(new Color(1, 1, 1), select.Dots[0].color);

        Swipe("BowSelect1", -200);
        Assert.Equal(0, select.position);
        // A 100-pixel swipe is too short to move the selector, so the position stays 0.
        Swipe("BowSelect1", -100);
        Assert.Equal(0, select.position);
    }

    [Theory]
    [InlineData("S3039", "BuildBowPanel", "BowSelect", "WILLOW;SINEW;BEND;NOTCH", "lsa562")]
    [InlineData("S2108", "ClearChimneyPanel", "ChimneySelect", "POLE;BRUSH;ROOF;DOWN", "lsa439B")]
    [InlineData("S3239", "NorthStarPanel", "StarSelect", "BEAR;TAIL;BRIGHT;NORTH", "psa394A")]
    public void SelectorPuzzleGoesOnOnlyWithEveryAnswerRight(string segment, string panel, string prefix, string solution, string next)
    {
        OpenPuzzle(segment, panel);
        string[] answers = solution.Split(';');
        // First the three right answers and a wrong fourth: two seconds later the panel must still
        // be open.
        Choose(prefix, answers.Take(3).Append(Get<OptionsSelect>(prefix + 4).Options.First(o => o != answers[3])).ToArray());
        Host.Run(2);
        Assert.True(Find(panel).activeInHierarchy);

        // The full solution closes the panel and moves the story to the next key, which appears
        // either in the story text or as the first button's label.
        Choose(prefix, answers);
        RunUntil(() => Story.Contains(next) || SM.Button1.GetComponentInChildren<Text>().text == next, 30);
        Assert.False(Find(panel).activeInHierarchy);
    }

    [Fact]
    public void JavelinWordCountsOnlyOnceRevealed()
    {
        OpenPuzzle("S3048", "BuildJavelinPanel");
        Choose("JavelinSelect", "SHAFT", "TIP", "BIND");
        var javelin = Get<BuildJavelinManager>("BuildJavelinPanel");
        // With the three parts right but the word not yet revealed, Check returns 0 and the word
        // stays masked.
        Host.Run(1);
        Assert.Equal(0, javelin.Check());
        Assert.Equal("XXXXX", Shown("JavelinWord"));

        // Clicking the word reveals it and completes the puzzle; the save point moves to the
        // segment after S3048.
        Click("JavelinWord");
        RunUntil(() => Story.Contains("lsa582"), 30);
        Assert.Equal("SPEAR", javelin.XXXXX.text);
        Assert.Equal("S3049", PlayerPrefs.GetString("E1-SavePoint"));
    }

    [Fact]
    public void ComposerRevealsTheWaterWordOnlyOnTheExactPattern()
    {
        OpenPuzzle("S4110", "FindWaterPanel");
        Assert.Equal("Short", Shown("ComposerShort"));
        // Listen plays the morse clue, and the composer's labels come from the language file.
        Click("ComposerListen");
        Assert.True(Get<AudioSource>("MorseAudio").isPlaying);
        Choose("WaterSelect", "DIG", "VALLEY", "MORNING");

        // Short, Long, Long, Long is a wrong pattern: the display clears after the fourth press
        // and the word stays masked.
        foreach (string press in new[] { "Short", "Long", "Long", "Long" })
            Click("Composer" + press);
        Assert.Equal("", Shown("ComposerPattern"));
        // A single press followed by Clear also leaves the word masked.
        Click("ComposerShort");
        Click("ComposerClear");
        Host.Run(1);
        Assert.Equal("XXXXX", Shown("WaterWord"));

        // Short, Long, Long, Short is the pattern the English solution expects; entering it
        // reveals WELL and the story goes on.
        foreach (string press in new[] { "Short", "Long", "Long", "Short" })
            Click("Composer" + press);
        RunUntil(() => Story.Contains("lsb100x1"), 30);
        Assert.Equal("WELL", Shown("WaterWord"));
    }

    // ---- open beans ----

    static Vector3 At(string name) => Find(name).transform.localPosition;

    /// <summary>Presses a circle piece, moves the pointer over a placeholder and lets go.</summary>
    static void Drag(string piece, int place)
    {
        // The pointer moves by the offset from the piece to the placeholder, so the piece is let
        // go over the placeholder's local position.
        Vector3 move = At("CirclePlace" + place) - At(piece);
        Host.SetPointer(1000, 1000);
        Assert.Null(Host.PointerDown(Find(piece)));
        Host.Step();
        Host.SetPointer(1000 + move.x, 1000 + move.y);
        Host.Step();
        Assert.Null(Host.PointerUp(Find(piece)));
    }

    /// <summary>
    /// Element is the piece a placeholder holds now; Order joins the pieces of placeholders 1 to 8,
    /// which reads "12345678" at the start.
    /// </summary>
    static string Holder(int place) => Get<PlaceHolderPointer>("CirclePlace" + place).Element.name;

    static string Order => string.Concat(Enumerable.Range(1, 8).Select(Holder));

    static void OpenCircle()
    {
        OpenPuzzle("S2060", "OpenBeansPanel");
        Click("StartCircle");
        // Start plays the chop loop; the circle is ready once that clip is looping.
        RunUntil(() => SM.Loop.isPlaying && SM.Loop.clip.name == "soundchop-loop", 5);
    }

    [Fact]
    public void CirclePiecesSwapThroughPlaceholdersAndAWrongOrderIsPlayedBack()
    {
        OpenCircle();
        Assert.Equal("12345678", Order);
        // Dropping piece 5 on placeholder 1 swaps it with piece 1, which takes place 5's position
        // and rotation: 12345678 becomes 52341678.
        Drag("5", 1);
        Assert.Equal("52341678", Order);
        Assert.Equal(At("CirclePlace1"), At("5"));
        Assert.Equal(At("CirclePlace5"), At("1"));
        Assert.Equal(Find("CirclePlace5").transform.localEulerAngles, Find("1").transform.localEulerAngles);
        // Dropping 1 back restores the order, a press and release without moving changes nothing,
        // and dropping a piece on its own place changes nothing either.
        Drag("1", 1);
        Host.PointerDown(Find("5"));
        Host.PointerUp(Find("5"));
        Assert.Equal("12345678", Order);
        Drag("5", 1);
        Drag("3", 3);
        Assert.Equal("52341678", Order);

        // Check plays each piece's chop clip in placeholder order over the two sources. A clip is
        // recorded when a source plays it and it differs from the last one heard, until eight are
        // collected and the button's fill is full.
        Click("CheckCircle");
        var heard = new System.Collections.Generic.List<string>();
        AudioSource[] sources = { Get<AudioSource>("ChopAudio1"), Get<AudioSource>("ChopAudio2") };
        RunUntil(() =>
        {
            foreach (AudioSource s in sources.Where(s => s.isPlaying && heard.LastOrDefault() != s.clip.name))
                heard.Add(s.clip.name);
            return Get<Image>("CheckCircle").fillAmount == 1 && heard.Count == 8;
        }, 10);
        Assert.Equal(Order.Select(c => "soundchop" + c), heard);
        // A wrong order leaves the word masked and the circle not done.
        Host.Run(1);
        Assert.Equal("XXXXX", Shown("BeansWord"));
        Assert.False(Get<OpenBeansManager>("OpenBeansPanel").isCircleDone);
    }

    [Fact]
    public void OpenBeansSolvedTypesOutTheWordAndGoesOn()
    {
        OpenCircle();
        // All five parts are right and the order is 56127438, yet CheckWin is false before the
        // check has been played.
        Choose("BeansSelect", "ROCK", "CAN", "TREE", "LID", "GROUND");
        Drag("5", 1);
        Drag("6", 2);
        Drag("1", 3);
        Drag("2", 4);
        Drag("7", 5);
        Assert.Equal("56127438", Order);
        Assert.False(Get<OpenBeansManager>("OpenBeansPanel").CheckWin());

        Click("CheckCircle");
        // Solving types the word out; the wait ends when it reads "E", then the story reaches
        // lsa362, saves S2061 and destroys the scroll.
        RunUntil(() => Shown("BeansWord") == "E", 10);
        RunUntil(() => Story.Contains("lsa362"), 30);
        Assert.Equal("S2061", PlayerPrefs.GetString("E1-SavePoint"));
        Assert.Null(Find("BeansScroll"));
    }

    // ---- prepare tool: the melody game ----

    static MelodyCrypto Melody => Get<MelodyCrypto>("Melody");

    /// <summary>
    /// True while any of the melody's sources plays the named clip.
    /// </summary>
    static bool Heard(string clip) => Melody.AS.Any(s => s.isPlaying && s.clip.name == clip);

    /// <summary>Repeats the first n tones of the melody, a press every 0.3 s once the buttons open.</summary>
    static void Repeat(int n)
    {
        for (int i = 0; i < n; i++)
        {
            // Each press waits until Top is enabled, when input is open. The button name
            // capitalises the tone, so "top" clicks MelodyTop.
            RunUntil(() => Melody.Top.enabled, 20);
            string tone = Melody.SoundList[i];
            Click("Melody" + char.ToUpper(tone[0]) + tone.Substring(1));
            Host.Run(0.3f);
        }
    }

    [Fact]
    public void MelodyOfThreeSixAndNineTonesRevealsTheToolWord()
    {
        OpenPuzzle("S3150", "MelodyCryptoPanel");
        Click("StartMelody");
        // Each round repeats the melody from its first tone, three tones longer than the last.
        Repeat(3);
        Repeat(6);
        Repeat(9);
        Assert.Equal(0, Get<PrepareToolManager>("MelodyCryptoPanel").Check());
        RunUntil(() => Story.Contains("lsa727x1"), 30);
        Assert.Equal("FLINT", Shown("PrepareToolWord"));
    }

    [Fact]
    public void AMissOrFiveIdleSecondsRestartTheMelodyAtThreeTones()
    {
        OpenPuzzle("S3150", "MelodyCryptoPanel");
        Click("StartMelody");
        Repeat(3);
        // A correct round plays the right sound. A wrong first press plays the wrong sound and
        // restarts the melody at three tones.
        RunUntil(() => Heard("melodycrypto_right"), 3);
        RunUntil(() => Melody.Top.enabled, 20);
        string wrong = new[] { "Top", "Right", "Bottom", "Left" }.First(b => b.ToLower() != Melody.SoundList[0]);
        Click("Melody" + wrong);
        RunUntil(() => Heard("melodycrypto_wrong"), 1);
        Repeat(3);
        RunUntil(() => Heard("melodycrypto_right"), 3);

        RunUntil(() => Melody.Top.enabled, 20);
        // After 4.5 idle seconds with the buttons open, no failure has sounded yet. Within the
        // next second the timeout plays the wrong sound and restarts at three tones, and the word
        // stays masked.
        Host.Run(4.5f);
        Assert.False(Heard("melodycrypto_wrong"));
        RunUntil(() => Heard("melodycrypto_wrong"), 1);
        Repeat(3);
        RunUntil(() => Heard("melodycrypto_right"), 3);
        Assert.Equal("XXXXX", Shown("PrepareToolWord"));
    }

    // ---- clear chimney 2: the safe dial ----

    static SafeAction Safe => Get<SafeAction>("Safe");

    /// <summary>Stops the dial of each round of the level at the code the pick gives for it.</summary>
    static void Dial(int rounds, System.Func<int, int> pick)
    {
        for (int r = 0; r < rounds; r++)
        {
            RunUntil(() => Get<AudioSource>("SafeRattle").isPlaying, 20);
            // Safe.Codes holds each round's target; pick shifts it, and the test waits for the
            // moving dial to show that exact code before stopping.
            int code = pick(Safe.Codes[r]);
            RunUntil(() => Safe.code == code, 20);
            Click("SafeStop");
        }
    }

    [Fact]
    public void SafeLevelIsWonOnlyWithEveryStopInItsWindowAndAFailureResetsIt()
    {
        OpenPuzzle("S2110", "ClearChimney2Panel");
        Click("SafeStart");
        // Four stops at whatever the dial shows fail, play the reset sound and empty the progress
        // bar.
        for (int r = 0; r < 4; r++)
        {
            RunUntil(() => Get<AudioSource>("SafeRattle").isPlaying, 20);
            Click("SafeStop");
        }
        RunUntil(() => Get<AudioSource>("SafeReset").isPlaying, 3);
        RunUntil(() => Safe.Progress.fillAmount == 0, 5);
        // Three below each target lies outside the window and level 1 resets; five above lies
        // inside and level 2 is reached.
        Dial(4, code => code - 3);
        RunUntil(() => Get<AudioSource>("SafeReset").isPlaying, 3);
        Assert.Equal(1, Safe.level);
        RunUntil(() => Safe.Progress.fillAmount == 0, 5);

        Dial(4, code => code + 5);
        RunUntil(() => Safe.level == 2, 3);
        Assert.True(Get<AudioSource>("SafeOpening").isPlaying);
        // After the opening sound, decoy 1 is gone and decoy 2 is present, and level 2 takes six
        // exact stops.
        Host.Run(12);
        Assert.Null(Find("SafeDecoy1"));
        Assert.NotNull(Find("SafeDecoy2"));
        Dial(6, code => code);
        RunUntil(() => Safe.level == 3, 5);
    }

    [Fact]
    public void ClearChimney2IsSolvedByTheTypedCodeWordAndGoesOn()
    {
        OpenPuzzle("S2110", "ClearChimney2Panel");
        Choose("Chimney2Select", "HOOK", "ROPE", "STICK", "SAND", "SOOT");
        Click("SafeStart");
        RunUntil(() => Get<AudioSource>("SafeRattle").isPlaying, 5);
        // Right parts alone do not solve the puzzle: Check stays 0.
        Assert.Equal(0, Get<SafeActionManager>("ClearChimney2Panel").Check());

        // The five letters the safe shows, typed in lowercase, are accepted as the code word and
        // reveal LATCH.
        string code = string.Concat(Enumerable.Range(1, 5).Select(i => Shown("SafeLetter" + i)));
        Type("SafeInput", code.ToLower());
        RunUntil(() => Shown("Chimney2Word") == "LATCH", 10);
        RunUntil(() => Story.Contains("lsa445x1"), 30);
        Assert.Equal("S2111", PlayerPrefs.GetString("E1-SavePoint"));
    }

    // ---- hunting and the shooting stag ----

    [Fact]
    public void StagShotOutsideTheSightsIsLostAndTheGameRepeatsUntilAShotHits()
    {
        OpenPuzzle("S3088", "ShootingStagPanel");
        var stag = Get<ShootingStagScript>("ShootingStag");
        // A shot before the stag enters the sights is lost; the story then reaches lsa632B and
        // returns to the panel.
        Click("Shoot");
        Assert.Equal(ShootingStagScript.Status.Lost, stag.status);
        RunUntil(() => Story.Contains("lsa632B"), 20);
        RunUntil(() => Find("ShootingStagPanel").activeInHierarchy, 20);

        Assert.Equal(ShootingStagScript.Status.Active, stag.status);
        // Left alone, the stag is lost after about four seconds.
        Host.Run(4.1f);
        Assert.Equal(ShootingStagScript.Status.Lost, stag.status);
        RunUntil(() => Find("ShootingStagPanel").activeInHierarchy, 30);

        // Two seconds into a round the stag is inside the sights, so the shot wins and the save
        // point moves to S3089.
        Host.Run(2);
        Click("Shoot");
        Assert.Equal(ShootingStagScript.Status.Won, stag.status);
        RunUntil(() => Story.Contains("lsa634"), 20);
        Assert.Equal("S3089", PlayerPrefs.GetString("E1-SavePoint"));
    }

    /// <summary>One leg of the hunt: going out direction then steps, coming back steps then direction.</summary>
    static void Leg(string first, string second)
    {
        // Waits up to 60 s for the first button, then clicks both with no frame between them.
        RunUntil(() => Find(first).activeInHierarchy, 60);
        Click(first);
        Click(second);
    }

    static void HuntThreeLegsOut()
    {
        EnterGame();
        Teleport("S3063");
        Leg("HuntForward", "Steps10");
        Leg("HuntLeft", "Steps20");
        Leg("HuntRight", "Steps30");
        // After three legs out the story offers two choices, marked by lsa604x2.
        RunUntil(() => SM.Button2.activeInHierarchy, 60);
        Assert.Contains("lsa604x2", Story);
    }

    [Fact]
    public void HuntStoppedAfterThreeLegsIsWalkedBackLegByLeg()
    {
        HuntThreeLegsOut();
        // Turning back walks the legs in reverse, steps first. Reaching the start shows lsa607x2
        // and never the lost key lsa611x1.
        Click("Button2");
        Leg("Steps30", "HuntRight");
        RunUntil(() => Story.Contains("lsa610"), 60);
        Leg("Steps30", "HuntLeft");
        Leg("Steps20", "HuntRight");
        Leg("Steps10", "HuntForward");
        RunUntil(() => Story.Contains("lsa607x2"), 60);
        Assert.DoesNotContain("lsa611x1", Story);
    }

    [Fact]
    public void HuntIsWonAtTheFifthLegAndLostAfterTwoWrongLegsBack()
    {
        HuntThreeLegsOut();
        // Going on with two more forward legs makes five and wins, saving S3081.
        Click("Button1");
        Leg("HuntForward", "Steps40");
        Leg("HuntForward", "Steps50");
        RunUntil(() => Story.Contains("lsa616"), 60);
        Assert.Equal("S3081", PlayerPrefs.GetString("E1-SavePoint"));

        HuntThreeLegsOut();
        // Two wrong legs on the way back lose the hunt and offer a retry.
        Click("Button2");
        Leg("Steps10", "HuntForward");
        Leg("Steps10", "HuntForward");
        RunUntil(() => Story.Contains("lsa611x1"), 60);
        RunUntil(() => SM.RetryButton.activeInHierarchy, 30);
    }

    // ---- skipping and the puzzle texts ----

    [Fact]
    public void SkipOffersBackToThePuzzleOrTheSegmentAfterIt()
    {
        OpenPuzzle("S3039", "BuildBowPanel");
        // Skip closes the panel and offers two choices. The first reopens the puzzle; the second
        // goes to the segment after it and logs BuildBowSkipped with hasSkipped true.
        Click("SkipButton");
        Assert.False(Find("BuildBowPanel").activeInHierarchy);
        RunUntil(() => SM.Button2.activeInHierarchy, 10);
        Assert.Contains("skip-p01", Story);
        Click("Button1");
        RunUntil(() => Find("BuildBowPanel").activeInHierarchy, 3);

        Click("SkipButton");
        RunUntil(() => SM.Button2.activeInHierarchy, 10);
        Click("Button2");
        RunUntil(() => Story.Contains("lsa562"), 30);
        var skipped = Host.AnalyticsEvents.Single(e => e.Name == "BuildBowSkipped");
        Assert.Equal(true, skipped.Values["hasSkipped"]);
        Assert.False(Find("BuildBowPanel").activeInHierarchy);
    }

    [Fact]
    public void PuzzleTextsReloadInTheChosenLanguageAndARevealedWordStaysRevealed()
    {
        OpenPuzzle("S3048", "BuildJavelinPanel");
        Click("JavelinWord");
        RunUntil(() => Shown("JavelinWord") == "SPEAR", 5);
        // Switching the language one step right reloads puzzle texts, options, clips and solutions
        // in German. The revealed javelin word shows in the new language, while the unrevealed
        // water word stays masked.
        Click("BackButton");
        Click("PauseButton");
        Click("OptionsButton");
        Host.Step();
        Click("LanguageRight");
        Click("SetLanguage");

        Assert.Equal("(DE) BuildBow Text 1 (Platzhalter)", Shown("BowText1"));
        Assert.Equal("(DE) NorthStar Text 1\nzweite Zeile (Platzhalter)", Shown("StarText1"));
        Assert.Equal("(DE) Kurz", Shown("ComposerShort"));
        Assert.Equal("morseclue-de", Get<AudioSource>("MorseAudio").clip.name);
        Assert.Equal("-..-", Get<SoundComposerManager>("SoundComposer").morseSolution);
        Assert.Contains("SCHAFT", Get<OptionsSelect>("JavelinSelect1").Options);
        Assert.Equal("SPEER", Shown("JavelinWord"));
        Assert.Equal("XXXXX", Shown("WaterWord"));
        Assert.Equal("FEUERSTEIN", Get<PrepareToolManager>("MelodyCryptoPanel").Solution);
    }
}
