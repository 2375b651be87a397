/*
 * Builds the survey, share, mail-a-friend and chapter-2 panels of scene 2 out of Kit objects, and
 * wires each button to its handler. The survey goes under the canvas and is stored on the
 * SoundManager. The other three go under the pause menu that is passed in. Panels made with active
 * false start hidden, and button listeners open and close them by calling SetActive, in the order
 * they were given to Kit.Button. Build returns the survey's empty intro label so the caller can
 * give it to the TextImporter.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The forms of scene 2. The survey, which S4258 opens at the story's end, is followed by the
    /// age and gender picks on its thanks panel. The pause menu holds a round share button (its
    /// transparent corners let clicks through) with rating and sharing, mail a friend with its
    /// preview, and the chapter-2 interest with its mail panel.
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// The order here only affects object creation. Survey needs the canvas, and the other
        /// three attach to the pause menu. The label returned is the survey intro, which is created
        /// with no text.
        /// </summary>
        public static Text Build(SoundManager sm, TextImporter ti, Transform canvas, Transform pauseMenu)
        {
            Text intro = Survey(sm, canvas);
            Share(pauseMenu);
            MailAFriend(ti, pauseMenu);
            ChapterTwo(pauseMenu);
            return intro;
        }

        /// <summary>
        /// Info (codename, Begin), the quick part (question 1 while its slider drains for fifteen
        /// seconds), then one page per question 2 to 11 (Parts[0..9]) with Back and Next; the last
        /// page sends. NextButton10 is the Next of question 10.
        /// </summary>
        static Text Survey(SoundManager sm, Transform canvas)
        {
            // The survey root starts hidden. Keeping it on the SoundManager lets other code show
            // it, and the age and gender Continue button hides it again through this same field.
            sm.Survey = Kit.Make("Survey", canvas, false);
            Transform root = sm.Survey.transform;
            // One SurveyManager drives the whole survey. Every page, field and button below is
            // either stored on it or wired to its Begin, Next, Prev or Send.
            SurveyManager survey = sm.Survey.AddComponent<SurveyManager>();

            // Info is left active, so when the survey root is shown the codename page appears
            // first. The quick part and all question pages start hidden.
            survey.Info = Kit.Make("SurveyInfo", root);
            // This label is created with no text, and Build returns it so its wording can be
            // supplied from outside.
            Text intro = Kit.Label("SurveyIntro", survey.Info.transform);
            Kit.Label("CodenameLabel", survey.Info.transform, "Your codename");
            survey.Codename = Kit.Input("Codename", survey.Info.transform);
            survey.BeginButton = Kit.Button("SurveyBegin", survey.Info.transform, "Begin", survey.Begin);

            survey.QuickPart = Kit.Make("SurveyQuickPart", root, false);
            Transform quick = survey.QuickPart.transform;
            Kit.Label("Question1", quick, "Quick, before the bar runs out: how did the ending leave you?");
            // These are question 1's answers. The group is required, so Moved starts selected.
            survey.Toggle1 = Choices("SurveyToggle1", quick, true, "Moved", "Curious", "Cold");
            survey.QuickSlider = Kit.Make<Slider>("SurveyQuickSlider", quick);
            // The slider starts full, at 1.
            survey.QuickSlider.value = 1;

            string[] questions =
            {
                "What was your favourite moment?",
                "How hard were the puzzles?",
                "Did you play with headphones?",
                "Which character stayed with you?",
                "Would you play a second chapter?",
                "How did the waits between messages feel?",
                "What would you change?",
                "Would you recommend the game to a friend?",
                "How did you hear of the game?",
                "Anything else you want to tell us?",
            };
            // Parts[i] is the page of question i + 2, so Parts[0] is question 2 and Parts[9] is
            // question 11. The pages array mirrors it with the transforms.
            survey.Parts = new GameObject[questions.Length];
            var pages = new Transform[questions.Length];
            for (int i = 0; i < questions.Length; i++)
            {
                // For i = 0 this gives "2", which names SurveyPage2, Question2 and SurveyNext2.
                string number = (i + 2).ToString();
                survey.Parts[i] = Kit.Make("SurveyPage" + number, root, false);
                pages[i] = survey.Parts[i].transform;
                Kit.Label("Question" + number, pages[i], questions[i]);
                // The first page (question 2) gets no Back button.
                if (i > 0)
                    Kit.Button("SurveyBack" + number, pages[i], "Back", survey.Prev);
                // Every page but the last gets a Next button, and the field is overwritten on each
                // pass. It therefore ends on i = 8, page SurveyPage10. Page 11 carries Send
                // instead.
                if (i < questions.Length - 1) // the last Next made is question 10's
                    survey.NextButton10 = Kit.Button("SurveyNext" + number, pages[i], "Next", survey.Next);
            }
            // The answer controls go on pages[k], which holds question k + 2. For example,
            // pages[0] gets Input2, pages[8] gets Toggle10 and Input10, and pages[9] gets Input11.
            survey.Input2 = Kit.Input("SurveyInput2", pages[0]);
            survey.Toggle3 = Choices("SurveyToggle3", pages[1], true, "Too easy", "Just right", "Too hard");
            survey.Add3 = Kit.Input("SurveyAdd3", pages[1]);
            survey.Toggle4 = Choices("SurveyToggle4", pages[2], true, "Yes", "No");
            survey.Add4 = Kit.Input("SurveyAdd4", pages[2]);
            survey.Input5 = Kit.Input("SurveyInput5", pages[3]);
            survey.Toggle6 = Choices("SurveyToggle6", pages[4], true, "Yes", "Maybe", "No");
            survey.Add6 = Kit.Input("SurveyAdd6", pages[4]);
            survey.Toggle7 = Choices("SurveyToggle7", pages[5], true, "Just right", "Too long", "Too short");
            survey.Add7 = Kit.Input("SurveyAdd7", pages[5]);
            survey.Input8 = Kit.Input("SurveyInput8", pages[6]);
            survey.Toggle9 = Choices("SurveyToggle9", pages[7], true, "Yes", "No");
            // This is the only optional group: required is false, so none of its three toggles
            // starts on.
            survey.Toggle10 = Choices("SurveyToggle10", pages[8], false, "A store", "A friend", "Social media");
            survey.Input10 = Kit.Input("SurveyInput10", pages[8]);
            survey.Input11 = Kit.Input("SurveyInput11", pages[9]);
            // Send sits only on the last page.
            Kit.Button("SurveySend", pages[9], "Send", survey.Send);

            // Error and Thanks are hidden siblings of the pages. Try again on the error panel
            // calls the same Send as the last page.
            survey.Error = Kit.Make("SurveyError", root, false);
            Kit.Label("SurveyErrorText", survey.Error.transform, "The survey could not be sent. Check your connection and try again.");
            Kit.Button("SurveyRetry", survey.Error.transform, "Try again", survey.Send);
            survey.Thanks = Kit.Make("SurveyThanks", root, false);
            Kit.Label("SurveyThanksText", survey.Thanks.transform, "Thank you! One more thing: your age and gender.");
            // The age and gender picks live on an AgeGenderSend on the thanks panel. It keeps the
            // six buttons, and each button calls one of its Select methods.
            AgeGenderSend picks = survey.Thanks.AddComponent<AgeGenderSend>();
            Transform thanks = survey.Thanks.transform;
            picks.Male = Kit.Button("PickMale", thanks, "Male", picks.SelectMale);
            picks.Female = Kit.Button("PickFemale", thanks, "Female", picks.SelectFemale);
            picks.Button_18 = Kit.Button("PickAge18", thanks, "18-29", picks.SelectAge18);
            picks.Button_30 = Kit.Button("PickAge30", thanks, "30-39", picks.SelectAge30);
            picks.Button_40 = Kit.Button("PickAge40", thanks, "40-49", picks.SelectAge40);
            picks.Button_50 = Kit.Button("PickAge50", thanks, "50+", picks.SelectAge50);
            // The listeners run in order: picks.Send first, then the whole survey root is hidden.
            picks.Continue = Kit.Button("AgeGenderContinue", thanks, "Continue", picks.Send, () => sm.Survey.SetActive(false));
            // Continue starts not interactable, so it cannot be pressed until something sets
            // interactable back to true.
            picks.Continue.interactable = false;
            return intro;
        }

        /// <summary>
        /// A group of labelled toggles. A group that must be answered starts on its first toggle,
        /// as a Unity ToggleGroup that may not be switched off does; the optional one starts empty.
        /// </summary>
        static ToggleGroup Choices(string name, Transform page, bool required, params string[] labels)
        {
            // The group object takes the given name and sits on the page. Each toggle is its child
            // and joins it.
            ToggleGroup group = Kit.Make<ToggleGroup>(name, page);
            for (int i = 0; i < labels.Length; i++)
            {
                // Toggles take the group name plus a letter starting at A. For SurveyToggle3 they
                // are SurveyToggle3A, SurveyToggle3B and SurveyToggle3C.
                Toggle toggle = Kit.Make<Toggle>(name + (char)('A' + i), group.transform);
                toggle.group = group;
                // Only the first toggle of a required group starts on. With required false, every
                // toggle starts off.
                toggle.isOn = required && i == 0;
                // The child is named Label so the View's label lookup, which reads the first Text
                // on the object or its children, prints the answer.
                Kit.Label("Label", toggle.transform, labels[i]);
            }
            return group;
        }

        /// <summary>The round ShareButton (80 x 80 at 540, 300) opens rating and sharing.</summary>
        static void Share(Transform pause)
        {
            // The panel starts hidden under the pause menu. The round button opens it and Close
            // hides it.
            GameObject panel = Kit.Make("SharePanel", pause, false);
            ShareScript share = panel.AddComponent<ShareScript>();
            Kit.Button("Rate", panel.transform, "Rate the game", share.Rate);
            Kit.Button("ShareFB", panel.transform, "Facebook", share.ShareFB);
            Kit.Button("ShareTwitter", panel.transform, "Twitter", share.ShareTwitter);
            Kit.Button("CloseShare", panel.transform, "Close", () => panel.SetActive(false));

            // The button is created after the panel, so its click lambda captures a panel that
            // already exists.
            Button round = Kit.Button("ShareButton", pause, "Share", () => panel.SetActive(true));
            // A 16 x 16 texture is painted white only where a pixel lies within radius 8 of the
            // centre (7.5, 7.5). Pixel (7, 7) gives 0.5 and is painted. Corner (0, 0) gives 112.5,
            // which is over 64, so it is left as created.
            var texture = new Texture2D(16, 16);
            for (int x = 0; x < 16; x++)
                for (int y = 0; y < 16; y++)
                    if ((x - 7.5f) * (x - 7.5f) + (y - 7.5f) * (y - 7.5f) <= 64)
                        texture.SetPixel(x, y, new Color(1, 1, 1));
            round.GetComponent<Image>().sprite = new Sprite(texture);
            var rect = (RectTransform)round.transform;
            // This is an 80 x 80 rect with its corner at (-40, -40), so it is centred on the
            // pivot.
            rect.rect = new Rect(-40, -40, 80, 80);
            rect.localPosition = new Vector3(540, 300, 0);
            // The filter is added last, after the round sprite is set on the button's Image.
            round.gameObject.AddComponent<AlphaRaycastFilter>();
        }

        /// <summary>The form (SendEmail locks Preview), its preview (EmailPreviewScript) and the Sent panel.</summary>
        static void MailAFriend(TextImporter ti, Transform pause)
        {
            // One hidden panel holds the form, the preview and the Sent panel as children. The
            // pause-menu button opens it with the form showing, because the form is made active
            // and the other two are hidden.
            GameObject panel = Kit.Make("MailPanel", pause, false);
            Kit.Button("MailFriendButton", pause, "Mail a friend", () => panel.SetActive(true));
            GameObject form = Kit.Make("MailForm", panel.transform);
            GameObject previewPanel = Kit.Make("MailPreview", panel.transform, false);
            SendEmail mail = form.AddComponent<SendEmail>();
            // SendEmail gets the pause menu object itself as MainMenu.
            mail.MainMenu = pause.gameObject;
            mail.YourName = Kit.Input("YourName", form.transform);
            mail.FriendsName = Kit.Input("FriendsName", form.transform);
            mail.FriendsEmail = Kit.Input("FriendsEmail", form.transform);
            // This is stored as SendButton but labelled Preview. Its two listeners hide the form
            // and then show the preview panel.
            mail.SendButton = Kit.Button("PreviewMail", form.transform, "Preview", () => form.SetActive(false), () => previewPanel.SetActive(true));
            Kit.Button("CloseMail", form.transform, "Close", () => panel.SetActive(false));

            EmailPreviewScript preview = previewPanel.AddComponent<EmailPreviewScript>();
            preview.Header = Kit.Label("MailHeader", previewPanel.transform);
            preview.Body = Kit.Label("MailBody", previewPanel.transform);
            preview.Footer = Kit.Label("MailFooter", previewPanel.transform);
            // The preview reads the same three InputField components the form writes to, so
            // whatever was typed is what the preview sees.
            preview.Input1 = mail.YourName;
            preview.Input2 = mail.FriendsName;
            preview.Input3 = mail.FriendsEmail;
            preview.SendButton = Kit.Button("SendMail", previewPanel.transform, "Send", preview.SendMail);
            // Edit reverses the Preview swap: it hides the preview and shows the form with its
            // fields as they were left.
            Kit.Button("EditMail", previewPanel.transform, "Edit", () => previewPanel.SetActive(false), () => form.SetActive(true));
            ti.EmailText = new EmailStringClass { Line = 2, Email = preview };

            preview.Sent = Kit.Make("MailSent", panel.transform, false);
            Kit.Label("MailSentText", preview.Sent.transform, "Your mail is on its way.");
            // Close runs three steps in order: hide Sent, show the form, then hide the whole
            // panel. The next opening therefore shows the form.
            Kit.Button("CloseMailSent", preview.Sent.transform, "Close", () => preview.Sent.SetActive(false), () => form.SetActive(true), () => panel.SetActive(false));
        }

        /// <summary>Chapter2Panel asks for interest; its mail panel returns to it (PrevPanel) after the thanks.</summary>
        static void ChapterTwo(Transform pause)
        {
            // Both panels are hidden siblings under the pause menu, not nested, so one can be
            // hidden while the other shows.
            GameObject panel = Kit.Make("Chapter2Panel", pause, false);
            GameObject mailPanel = Kit.Make("Chapter2MailPanel", pause, false);
            Kit.Button("Chapter2Button", pause, "Chapter 2", () => panel.SetActive(true));
            Kit.Label("Chapter2Text", panel.transform, "Chapter 2 is on its way. Would you like to hear when it is out?");
            ChapterInterest interest = panel.AddComponent<ChapterInterest>();
            Kit.Button("Interested", panel.transform, "I'm interested", interest.Interested, () => panel.SetActive(false), () => mailPanel.SetActive(true));
            Kit.Button("CloseChapter2", panel.transform, "Close", () => panel.SetActive(false));

            ChapterInterestMail mail = mailPanel.AddComponent<ChapterInterestMail>();
            Kit.Label("Chapter2MailText", mailPanel.transform, "Leave your address and we will write when chapter 2 is out.");
            mail.Input = Kit.Input("Chapter2Email", mailPanel.transform);
            mail.SendButton = Kit.Button("Chapter2Send", mailPanel.transform, "Send", mail.SendMail);
            // Back calls ShowPrevPanel, whose PrevPanel is the interest panel set just below. The
            // Kit call only adds the listener, so the field is in place before any click.
            mail.BackButton = Kit.Button("Chapter2Back", mailPanel.transform, "Back", mail.ShowPrevPanel);
            mail.PrevPanel = panel;
            // ThanksText keeps the label's GameObject rather than its Text, and it is hidden at
            // once. The address field, Send and Back show first.
            mail.ThanksText = Kit.Label("Chapter2Thanks", mailPanel.transform, "Thank you! We will write to you.").gameObject;
            mail.ThanksText.SetActive(false);
        }
    }
}
