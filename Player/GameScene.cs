/*
 * Builds scene 2's whole object tree in one pass and wires it to a single SoundManager and
 * TextImporter. The story area, choice buttons, side panels and pause menu are made first.
 * Puzzles.Build and Forms.Build then add their panels, reusing the same SoundManager,
 * TextImporter, canvas and pause transform. Forms must run after the pause menu exists. ti.Texts
 * is set last because one of its holders is the survey intro label that Forms.Build returns.
 * Objects made inactive stay hidden until SoundManager or a button listener shows them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Scene 2, the game: the story view with its choice buttons, the sound manager and its audio
    /// sources, the text and task panels, the pause menu with options and the segment teleporter,
    /// then the puzzle panels (Puzzles) and the forms (Forms).
    /// </summary>
    public static class GameScene
    {
        public static void Build()
        {
            // IOSBadge, MainCanvas, SoundManager, TextImporter and Prefabs are roots, made with a
            // null parent.
            Kit.Make<IOSBadge>("IOSBadge", null);
            GameObject canvasObject = Kit.Make("MainCanvas", null);
            canvasObject.AddComponent<CanvasGroup>();
            Transform canvas = canvasObject.transform;

            GameObject manager = Kit.Make("SoundManager", null);
            // This tag is how the console View finds this SoundManager on every Show, to read its
            // story text and choice buttons.
            manager.tag = "SoundManager";
            SoundManager sm = manager.AddComponent<SoundManager>();
            // TimeCounter shares this object. The Reset game button calls its ResetTime after
            // SoundManager's ResetGame.
            TimeCounter timeCounter = manager.AddComponent<TimeCounter>();
            // There are five audio sources, and only Loop and BG loop.
            sm.Main = Kit.Audio("Main", manager.transform);
            sm.Alt = Kit.Audio("Alt", manager.transform);
            sm.Loop = Kit.Audio("Loop", manager.transform, true);
            sm.BG = Kit.Audio("BG", manager.transform, true);
            sm.Idle = Kit.Audio("Idle", manager.transform);
            TextImporter ti = Kit.Make<TextImporter>("TextImporter", null);
            ti.Manager = sm;
            ti.saveGameLine = 1;

            sm.TextOutputScrollRect = Kit.Make<ScrollRect>("TextScroll", canvas);
            // TextOutput lives inside the scroll rect, and the View prints whatever is appended to
            // its text.
            sm.TextOutput = Kit.Label("TextOutput", sm.TextOutputScrollRect.transform);
            // The four choices call Option1 to Option4 and start hidden.
            sm.Button1 = ChoiceButton("Button1", canvas, sm.Option1);
            sm.Button2 = ChoiceButton("Button2", canvas, sm.Option2);
            sm.Button3 = ChoiceButton("Button3", canvas, sm.Option3);
            sm.Button4 = ChoiceButton("Button4", canvas, sm.Option4);
            // Retry starts hidden. The View lists it alongside the choices while it is shown.
            sm.RetryButton = Kit.Button("RetryButton", canvas, "Retry", sm.Retry).gameObject;
            sm.RetryButton.SetActive(false);

            sm.PauseButton = Kit.Button("PauseButton", canvas, "Pause", sm.PauseUnpause).gameObject;
            sm.TasksButton = Kit.Button("TasksButton", canvas, "Tasks", sm.ShowTL).gameObject;
            // The Animation on TasksButton is what look reports as pulsing while it is enabled.
            sm.TasksButton.AddComponent<Animation>();
            sm.TOButton = Kit.Button("TOButton", canvas, "Full text", sm.ShowTO).gameObject;
            sm.BackButton = Kit.Button("BackButton", canvas, "Back", sm.CloseTOTLButton).gameObject;
            sm.BackButton.SetActive(false);
            sm.SkipButton = Kit.Button("SkipButton", canvas, "Skip puzzle", sm.SkipPuzzle).gameObject;
            sm.SkipButton.SetActive(false);

            // The full-text panel starts hidden. While it is shown, look prints its BigTextOutput
            // line by line.
            sm.TOPanel = Kit.Make("TOPanel", canvas, false);
            sm.BigTextOutput = Kit.Label("BigTextOutput", sm.TOPanel.transform);
            sm.TasksPanel = Kit.Make("TasksPanel", canvas, false);
            sm.TasksPanel.AddComponent<CanvasGroup>();
            sm.TasksPanel.AddComponent<TaskList>();
            Text tasksTitle = Kit.Label("TasksTitle", sm.TasksPanel.transform);
            sm.TaskListButtonParent = Kit.Make("TaskListButtonParent", sm.TasksPanel.transform).transform;
            Kit.Make<TaskListButtonPlaceHolder>("TaskListButtonPlaceHolder", sm.TaskListButtonParent);

            // Prefabs is an inactive root, so the task-button template inside it is never active
            // in the hierarchy. Look and click-by-label therefore skip it.
            GameObject prefabs = Kit.Make("Prefabs", null, false);
            sm.TaskButtonPrefab = Kit.Button("TaskButton", prefabs.transform, "").gameObject;
            sm.TaskButtonPrefab.tag = "TaskListOption";
            // TestButtons is set to an empty array rather than left null.
            sm.TestButtons = new GameObject[0];

            // The connect panel is left active as the first control of the scene. Connect calls
            // StartGame and then hides this panel.
            GameObject connectPanel = Kit.Make("ConnectPanel", canvas);
            Kit.Button("Connect", connectPanel.transform, "Connect", sm.StartGame, () => connectPanel.SetActive(false));

            // The pause menu: resume, disconnect, reset, options, and the hidden segment teleporter.
            sm.PausePanel = Kit.Make("PausePanel", canvas, false);
            Transform pause = sm.PausePanel.transform;
            Kit.Make<Animator>("PauseAnimation", pause);
            Text pauseTitle = Kit.Label("PauseTitle", pause);
            Kit.Button("Resume", pause, "Resume", sm.PauseUnpause);
            // Disconnect calls DisconnecByPlayer, then PauseUnpause, in that order.
            Kit.Button("Disconnect", pause, "Disconnect", sm.DisconnecByPlayer, sm.PauseUnpause);
            Kit.Button("ResetGame", pause, "Reset game", sm.ResetGame, timeCounter.ResetTime);

            GameObject options = Kit.Make("OptionsPanel", pause, false);
            Kit.Button("OptionsButton", pause, "Options", () => options.SetActive(true));
            Text optionsTitle = Kit.Label("OptionsTitle", options.transform);
            ChangeLanguage language = options.AddComponent<ChangeLanguage>();
            language.SoundMan = sm;
            language.TextImport = ti;
            language.selectLanguageText = Kit.Label("SelectLanguageText", options.transform, "Language");
            language.languageText = Kit.Label("LanguageText", options.transform, "English");
            Kit.Button("LanguageLeft", options.transform, "<", language.Left);
            Kit.Button("LanguageRight", options.transform, ">", language.Right);
            // The language component keeps the Apply button's child label text, not the button
            // itself.
            language.doneButtonText = Kit.Button("SetLanguage", options.transform, "Apply", language.SetLanguage).GetComponentInChildren<Text>();
            sm.SpeedOptionSlider = Kit.Make<Slider>("SpeedOption", options.transform);
            // The speed slider starts full at 1. Its fill image is a child of the slider, and the
            // gradient is built from red and green.
            sm.SpeedOptionSlider.value = 1;
            sm.SpeedOptionSliderFill = Kit.Make<Image>("SpeedOptionFill", sm.SpeedOptionSlider.transform);
            sm.SpeedOptionGradient = new Gradient(new Color(1, 0, 0), new Color(0, 1, 0));
            Kit.Button("CloseOptions", options.transform, "Close", () => options.SetActive(false));

            // The teleporter's input and Go button start hidden. ShowTeleporter is called from the
            // two hold areas below.
            Teleporter teleporter = Kit.Make<Teleporter>("Teleporter", pause);
            sm.SelectSegmentInputField = Kit.Input("SelectSegmentInput", pause, false);
            teleporter.Input = sm.SelectSegmentInputField.gameObject;
            teleporter.Button = Kit.Button("SelectSegment", pause, "Go", sm.SelectSegment).gameObject;
            teleporter.Button.SetActive(false);
            // On HoldShare, pointer down calls Hold then ShowTeleporter, and pointer up calls
            // Release. HoldHuman does the same with Hold2 and Release2.
            Kit.Pointer(Kit.Make("HoldShare", pause), () => { teleporter.Hold(); teleporter.ShowTeleporter(); }, teleporter.Release);
            Kit.Pointer(Kit.Make("HoldHuman", pause), () => { teleporter.Hold2(); teleporter.ShowTeleporter(); }, teleporter.Release2);

            // Puzzles are built before Forms. Forms needs the pause transform and returns the
            // survey intro used just below.
            Puzzles.Build(sm, ti, canvas);
            Text surveyIntro = Forms.Build(sm, ti, canvas, pause);
            ti.Texts = new[]
            {
                new TextClass { Line = 5, TextHolder = pauseTitle },
                new TextClass { Line = 6, TextHolder = tasksTitle },
                new TextClass { Line = 7, TextHolder = optionsTitle },
                new TextClass { Line = 8, TextHolder = surveyIntro },
            };
        }

        /// <summary>A story choice: it flickers (animation) and fades (canvas group) on disconnect.</summary>
        static GameObject ChoiceButton(string name, Transform canvas, UnityEngine.Events.UnityAction option)
        {
            // The button is made with an empty label and hidden, and it keeps its Animation and
            // CanvasGroup.
            GameObject button = Kit.Button(name, canvas, "", option).gameObject;
            button.SetActive(false);
            button.AddComponent<Animation>();
            button.AddComponent<CanvasGroup>();
            return button;
        }
    }
}
