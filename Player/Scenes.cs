/*
 * Builds scenes 0, 1 and 2 of the build in code rather than from saved scenes. Register hands each
 * build index its builder method. Each builder creates one canvas, adds the game's components and
 * wires their fields and button callbacks to objects made in the same method. SplitObb is read
 * once from the environment, and the logo scene uses it to decide whether to add the
 * expansion-file check. Intro chains its panels through Headphones components, each pointing to
 * the panel that follows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The scenes of the build, in build order: 0 logo, 1 intro and language, 2 the game. Each
    /// builder creates the scene's objects with the game's components, named and tagged as the
    /// scripts look them up, with the values a scene's inspector would hold.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The build's splitObb value (GAME_SPLIT_OBB=1): the game's data is in an expansion file.</summary>
        public static bool SplitObb = Environment.GetEnvironmentVariable("GAME_SPLIT_OBB") is "1" or "true";

        /// <summary>
        /// Binds build index 0 to Logo, 1 to Intro and 2 to GameScene.Build.
        /// </summary>
        public static void Register()
        {
            Host.RegisterScene(0, Logo);
            Host.RegisterScene(1, Intro);
            Host.RegisterScene(2, GameScene.Build);
        }

        /// <summary>The logo plays for three seconds; its animation event switches to the next scene.</summary>
        static void Logo()
        {
            Transform canvas = Kit.Make("LogoCanvas", null).transform;
            GameObject globals = Kit.Make("GlobalVariables", null);
            globals.tag = "GlobalVariables";
            // Gets the same SplitObb value that decides below whether the expansion check is
            // built.
            globals.AddComponent<GlobalVariables>().splitObb = SplitObb;

            GameObject error = Kit.Make("OBBErrorPanel", canvas, false);
            Kit.Label("OBBErrorText", error.transform, "The game's data file is missing. Please reinstall the game.");
            Kit.Button("OBBQuitButton", error.transform, "Quit", error.AddComponent<OBBQuit>().Exit);
            GameObject success = Kit.Make("OBBSuccessPanel", canvas, false);
            Kit.Label("OBBSuccessText", success.transform, "Game data found.");
            // Without an expansion file, no check or downloader is created and the success panel
            // is never referenced.
            if (SplitObb)
            {
                StartIntro check = Kit.Make<StartIntro>("ExpansionCheck", canvas);
                check.SuccessPanel = success;
                check.OBBErrorPanel = error;
                GameObject downloader = Kit.Make("OBBDownloader", canvas);
                // The disabler holds the DownloadObbExample component added to the same object.
                downloader.AddComponent<OBBDownloaderDisabler>().Script = downloader.AddComponent<DownloadObbExample>();
            }

            Text title = Kit.Label("Title", canvas, "- Loss -");
            title.gameObject.AddComponent<LogoTextLoader>().TheLossText = title;
            GameObject logo = Kit.Make("Logo", canvas);
            SwitchFromLogo logoSwitch = logo.AddComponent<SwitchFromLogo>();
            logoSwitch.OBBErrorPanel = error;
            Animation logoAnimation = logo.AddComponent<Animation>();
            // A three-second clip whose callback is SwitchFromLogo.SwtichLogo.
            logoAnimation.clip = new AnimationClip(3f, logoSwitch.SwtichLogo);
            logoAnimation.Play();
        }

        /// <summary>
        /// Language, headphones advice and the storyline; on iPhone the notification panel
        /// ("iosBadge") follows the storyline, elsewhere the storyline goes straight to the game.
        /// </summary>
        static void Intro()
        {
            Transform canvas = Kit.Make("IntroCanvas", null).transform;

            GameObject languagePanel = Kit.Make("LanguagePanel", canvas);
            ChangeLanguage language = languagePanel.AddComponent<ChangeLanguage>();
            Headphones toHeadphones = languagePanel.AddComponent<Headphones>();
            language.selectLanguageText = Kit.Label("SelectLanguageText", languagePanel.transform, "Select your language");
            language.languageText = Kit.Label("LanguageText", languagePanel.transform, "English");
            Kit.Button("LanguageLeft", languagePanel.transform, "<", language.Left);
            Kit.Button("LanguageRight", languagePanel.transform, ">", language.Right);
            // The Done click runs SetLightLanguage and then toHeadphones.NextPanel, in that order.
            Button done = Kit.Button("LanguageDone", languagePanel.transform, "Done", language.SetLightLanguage, toHeadphones.NextPanel);
            // Hands ChangeLanguage the Done button's child Text.
            language.doneButtonText = done.GetComponentInChildren<Text>();

            GameObject headphonesPanel = Kit.Make("HeadphonesPanel", canvas, false);
            Headphones toStoryline = headphonesPanel.AddComponent<Headphones>();
            // toHeadphones was bound to the Done button before this assignment gave it its target
            // panel.
            toHeadphones.NextPanelGO = headphonesPanel;
            Kit.Label("HeadphonesText", headphonesPanel.transform, "Use headphones for the best experience.");
            Kit.Button("HeadphonesContinue", headphonesPanel.transform, "Continue", toStoryline.NextPanel);

            GameObject storylinePanel = Kit.Make("Storyline", canvas, false);
            // Each Headphones component gets its NextPanelGO from the panel built after it:
            // language to headphones, headphones to storyline, storyline to iosBadge.
            toStoryline.NextPanelGO = storylinePanel;
            Storyline storyline = storylinePanel.AddComponent<Storyline>();
            Headphones fromStoryline = storylinePanel.AddComponent<Headphones>();
            Kit.Label("StorylineText", storylinePanel.transform, "You receive a message from a stranger.");
            Kit.Button("StorylineContinue", storylinePanel.transform, "Continue", fromStoryline.NextPanel);

            GameObject badgePanel = Kit.Make("iosBadge", canvas, false);
            // In this builder the storyline always leads to the iosBadge panel.
            fromStoryline.NextPanelGO = badgePanel;
            RisksRight notifications = badgePanel.AddComponent<RisksRight>();
            notifications.FadeOut = badgePanel.AddComponent<Animation>();
            // A one-second fade clip whose callback is notifications.NextPanel.
            notifications.FadeOutAnim = new AnimationClip(1f, notifications.NextPanel);
            Kit.Label("iosBadgeText", badgePanel.transform, "Allow notifications to know when a message arrives.");
            // "Allow" goes on through the fade, while "Not now" calls storyline.StartGame
            // directly.
            Kit.Button("AllowNotifications", badgePanel.transform, "Allow", notifications.StartFadeOut);
            Kit.Button("NotNow", badgePanel.transform, "Not now", storyline.StartGame);
        }
    }
}
