/*
 * Builds the hidden puzzle panels of scene 2 and stores each on the SoundManager. For every puzzle
 * except hunting and the stag, it gives the TextImporter a record pairing that puzzle's Text and
 * selector objects with line numbers. Most puzzles share one shape: a manager component on the
 * panel, numbered labels from Texts, and swipe selectors from Selectors whose option labels the
 * manager also holds. Most also have a word label starting as XXXXX, and lines for texts,
 * selections, word and solution. Open beans, prepare tool, clear chimney 2 and find water add a
 * mini-game object wired back to their manager. The line numbers run from 9 to 42.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The puzzle panels of scene 2, each hidden until its segment shows it: the hunting direction
    /// and step panels, the shooting stag, open beans (selectors and the sound circle), prepare tool
    /// (melody game), clear chimney 2 (safe dial), build javelin, find water (sound composer), build
    /// bow, clear chimney and north star. TextImporter gets the line numbers of each puzzle's data in
    /// the "-add" file.
    /// </summary>
    public static class Puzzles
    {
        /// <summary>
        /// The build order only affects the order in which objects are created under the canvas. No
        /// method reads another's objects.
        /// </summary>
        public static void Build(SoundManager sm, TextImporter ti, Transform canvas)
        {
            Hunting(sm, canvas);
            ShootingStag(sm, canvas);
            OpenBeans(sm, ti, canvas);
            PrepareTool(sm, ti, canvas);
            ClearChimney2(sm, ti, canvas);
            BuildJavelin(sm, ti, canvas);
            FindWater(sm, ti, canvas);
            BuildBow(sm, ti, canvas);
            ClearChimney(sm, ti, canvas);
            NorthStar(sm, ti, canvas);
        }

        /// <summary>
        /// The hunting panel holds two hidden sub-panels. One has three direction buttons calling
        /// HG_FORWARD, HG_LEFT and HG_RIGHT. The other has five step buttons calling HG_10STEPS to
        /// HG_50STEPS.
        /// </summary>
        static void Hunting(SoundManager sm, Transform canvas)
        {
            sm.HuntingMainPanel = Kit.Make("HuntingPanel", canvas, false);
            sm.DirPanel = Kit.Make("HuntDirections", sm.HuntingMainPanel.transform, false);
            Kit.Button("HuntForward", sm.DirPanel.transform, "Forward", sm.HG_FORWARD);
            Kit.Button("HuntLeft", sm.DirPanel.transform, "Left", sm.HG_LEFT);
            Kit.Button("HuntRight", sm.DirPanel.transform, "Right", sm.HG_RIGHT);
            sm.StepsPanel = Kit.Make("HuntSteps", sm.HuntingMainPanel.transform, false);
            Kit.Button("Steps10", sm.StepsPanel.transform, "10 steps", sm.HG_10STEPS);
            Kit.Button("Steps20", sm.StepsPanel.transform, "20 steps", sm.HG_20STEPS);
            Kit.Button("Steps30", sm.StepsPanel.transform, "30 steps", sm.HG_30STEPS);
            Kit.Button("Steps40", sm.StepsPanel.transform, "40 steps", sm.HG_40STEPS);
            Kit.Button("Steps50", sm.StepsPanel.transform, "50 steps", sm.HG_50STEPS);
        }

        /// <summary>The stag crosses in four seconds; Shoot hits in its middle fifth.</summary>
        static void ShootingStag(SoundManager sm, Transform canvas)
        {
            sm.ShootingStagPanel = Kit.Make("ShootingStagPanel", canvas, false);
            // The stag is a slider under the script's own object, and Shoot calls the script's
            // Shoot.
            ShootingStagScript stag = Kit.Make<ShootingStagScript>("ShootingStag", sm.ShootingStagPanel.transform);
            stag.Stag = Kit.Make<Slider>("Stag", stag.transform);
            Kit.Button("Shoot", stag.transform, "Shoot", stag.Shoot);
        }

        /// <summary>
        /// The selectors, the word and the circle sit in one scroll view, which S2061 removes.
        /// Placeholders CirclePlace1..8 go clockwise from the top on a circle of radius 300; each holds
        /// the piece of its number at first. CheckCircle plays the order, or completes when it is
        /// 5 6 1 2 7 4 3 8.
        /// </summary>
        static void OpenBeans(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.OpenBeansPanel = Kit.Make("OpenBeansPanel", canvas, false);
            // The manager lives on the panel itself and keeps the scroll rect.
            OpenBeansManager manager = sm.OpenBeansPanel.AddComponent<OpenBeansManager>();
            manager.ScrollRect = Kit.Make<ScrollRect>("BeansScroll", sm.OpenBeansPanel.transform);
            // Everything below is parented to the scroll rect's own object, not to a separate
            // content child.
            Transform content = manager.ScrollRect.transform;
            // These are two texts, BeansText1 and BeansText2, for the record's TextsLine.
            Text[] texts = Texts("BeansText", content, 2);
            OptionsSelect[] options = Selectors("BeansSelect", content, 5);
            // The manager keeps the five selectors' option labels, the same Text objects the
            // selectors show. They are in the order Take, Hold, against1, Hit, against2.
            manager.Take = options[0].Text;
            manager.Hold = options[1].Text;
            manager.against1 = options[2].Text;
            manager.Hit = options[3].Text;
            manager.against2 = options[4].Text;
            // The word label starts as five X's.
            manager.XXXXX = Kit.Label("BeansWord", content, "XXXXX");
            Kit.Button("StartCircle", content, "Open the can", manager.StartCircle);

            Transform circle = Kit.Make("Circle", content).transform;
            circle.gameObject.AddComponent<PlaceHolderArray>();
            // These are eight points on a circle of radius 300, clockwise from the top; 212 is 300
            // times cos 45 degrees, rounded. Index 0 is (0, 300), 2 is (300, 0), and 4 is (0,
            // -300).
            float[] x = { 0, 212, 300, 212, 0, -212, -300, -212 };
            float[] y = { 300, 212, 0, -212, -300, -212, 0, 212 };
            var places = new PlaceHolderPointer[8];
            for (int i = 0; i < 8; i++)
            {
                places[i] = Kit.Make<PlaceHolderPointer>("CirclePlace" + (i + 1), circle);
                // Each placeholder carries the OpenBeansCirclePH tag.
                places[i].gameObject.tag = "OpenBeansCirclePH";
                places[i].transform.localPosition = new Vector3(x[i], y[i], 0);
                // Each place is turned by a further -45 degrees, so CirclePlace3 (i = 2, on the
                // right) sits at -90.
                places[i].transform.localEulerAngles = new Vector3(0, 0, -45 * i);
            }
            // One hover sprite is shared by all eight pieces, while each piece gets its own blank
            // normal sprite.
            Sprite hover = Kit.BlankSprite();
            for (int i = 0; i < 8; i++)
            {
                // Pieces are named 1 to 8 and parented to the circle, like the placeholders.
                GameObject piece = Kit.Make((i + 1).ToString(), circle);
                piece.AddComponent<Image>().sprite = Kit.BlankSprite();
                OpenBeansCircle drag = piece.AddComponent<OpenBeansCircle>();
                drag.HoverImage = hover;
                // Pointer down and up on the piece call the drag component.
                Kit.Pointer(piece, drag.PointerDown, drag.PointerUp);
                // Piece i copies the position and rotation of place i and is stored as its
                // Element, so the starting order is 1 to 8.
                piece.transform.localPosition = places[i].transform.localPosition;
                piece.transform.localEulerAngles = places[i].transform.localEulerAngles;
                places[i].Element = piece;
            }

            CheckAudio check = Kit.Make<CheckAudio>("CircleCheck", circle);
            // The Listen button's own Image serves as the progress circle. Two blank sprites are
            // given for the default and playing looks.
            check.ProgressCircle = Kit.Button("CheckCircle", check.transform, "Listen", check.Check).GetComponent<Image>();
            check.ProgressCircleDefault = Kit.BlankSprite();
            check.ProgressCirclePlaying = Kit.BlankSprite();
            check.AudioSource1 = Kit.Audio("ChopAudio1", check.transform);
            check.AudioSource2 = Kit.Audio("ChopAudio2", check.transform);
            // The placeholders are handed over in clockwise order, 1 to 8.
            check.PlaceHolder1 = places[0];
            check.PlaceHolder2 = places[1];
            check.PlaceHolder3 = places[2];
            check.PlaceHolder4 = places[3];
            check.PlaceHolder5 = places[4];
            check.PlaceHolder6 = places[5];
            check.PlaceHolder7 = places[6];
            check.PlaceHolder8 = places[7];
            // OBM links the checker back to the manager.
            check.OBM = manager;

            ti.OpenBeans = new OpenBeansTextClass
            {
                TextsLine = 9, Texts = texts, SelectionsLine = 10, Options = options,
                XXXWordLine = 11, Manager = manager, SolutionLine = 12,
            };
        }

        /// <summary>StartMelody opens the melody game; its ninth tone done, the word is typed out.</summary>
        static void PrepareTool(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.MelodyCryptoPanel = Kit.Make("MelodyCryptoPanel", canvas, false);
            Transform panel = sm.MelodyCryptoPanel.transform;
            // The manager sits on the panel, with one text, the word label and Start.
            PrepareToolManager manager = sm.MelodyCryptoPanel.AddComponent<PrepareToolManager>();
            Text text = Kit.Label("PrepareToolText", panel);
            manager.XXXXX = Kit.Label("PrepareToolWord", panel, "XXXXX");
            Kit.Button("StartMelody", panel, "Start", manager.StartMelodyCrypto);

            // Melody and manager point at each other.
            MelodyCrypto melody = Kit.Make<MelodyCrypto>("Melody", panel);
            melody.PrepareToolMG = manager;
            manager.MelodyCrypto = melody;
            melody.normalSprite = Kit.BlankSprite();
            melody.hoverSprite = Kit.BlankSprite();
            // There are four direction buttons, each calling its own Click method.
            melody.Top = Kit.Button("MelodyTop", melody.transform, "Top", melody.ClickTop);
            melody.Right = Kit.Button("MelodyRight", melody.transform, "Right", melody.ClickRight);
            melody.Bottom = Kit.Button("MelodyBottom", melody.transform, "Bottom", melody.ClickBottom);
            melody.Left = Kit.Button("MelodyLeft", melody.transform, "Left", melody.ClickLeft);
            // This fills every slot of AS, from MelodyTone1 upwards. The array's length is set by
            // MelodyCrypto, not here.
            for (int i = 0; i < melody.AS.Length; i++)
                melody.AS[i] = Kit.Audio("MelodyTone" + (i + 1), melody.transform);

            ti.PrepareTool = new PrepareToolTextClass
            {
                TextsLine = 27, Texts = text, XXXWordLine = 28, Manager = manager, SolutionLine = 29,
            };
        }

        /// <summary>
        /// SafeStart scrolls down to the safe dial; SafeStop stops it on each round. The code word's
        /// letters (SafeLetter1..5) show among decoys, one removed with each level won; the word
        /// typed into SafeInput reveals the hidden word.
        /// </summary>
        static void ClearChimney2(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.ClearChimney2Panel = Kit.Make("ClearChimney2Panel", canvas, false);
            // This follows the open beans pattern: the manager on the panel, content on the scroll
            // rect SR, two texts and five selectors.
            SafeActionManager manager = sm.ClearChimney2Panel.AddComponent<SafeActionManager>();
            manager.SR = Kit.Make<ScrollRect>("Chimney2Scroll", sm.ClearChimney2Panel.transform);
            Transform content = manager.SR.transform;
            Text[] texts = Texts("Chimney2Text", content, 2);
            OptionsSelect[] options = Selectors("Chimney2Select", content, 5);
            // The five option labels are in the order Attach, With, To, Fill, Unclog.
            manager.Attach = options[0].Text;
            manager.With = options[1].Text;
            manager.To = options[2].Text;
            manager.Fill = options[3].Text;
            manager.Unclog = options[4].Text;
            manager.XXXXX = Kit.Label("Chimney2Word", content, "XXXXX");
            Kit.Button("SafeStart", content, "Open the safe", manager.StartSafeAction);

            // Safe and manager reference each other.
            SafeAction safe = Kit.Make<SafeAction>("Safe", content);
            manager.SafeAction = safe;
            safe.SAM = manager;
            safe.AnswerFields = new Text[5];
            // There are five groups of one decoy each, later assigned to ToDelete1 to ToDelete5.
            GameObject[][] decoys = new GameObject[5][];
            for (int i = 0; i < 5; i++)
            {
                // Decoy i shows the single character at index i of the five-letter string. Answer
                // field i is a separate empty label.
                decoys[i] = new[] { Kit.Label("SafeDecoy" + (i + 1), safe.transform, "QZXVK".Substring(i, 1)).gameObject };
                safe.AnswerFields[i] = Kit.Label("SafeLetter" + (i + 1), safe.transform);
            }
            safe.ToDelete1 = decoys[0];
            safe.ToDelete2 = decoys[1];
            safe.ToDelete3 = decoys[2];
            safe.ToDelete4 = decoys[3];
            safe.ToDelete5 = decoys[4];
            // There are three code labels: SafeCodes, SafeCodes10 and SafeCodes12.
            safe.CodeText468 = Kit.Label("SafeCodes", safe.transform);
            safe.CodeText10 = Kit.Label("SafeCodes10", safe.transform);
            safe.CodeText12 = Kit.Label("SafeCodes12", safe.transform);
            // The dial and progress images start with fill 0.
            safe.Dots = Kit.Make<Image>("SafeDial", safe.transform);
            safe.Dots.fillAmount = 0;
            safe.Progress = Kit.Make<Image>("SafeProgress", safe.transform);
            safe.Progress.fillAmount = 0;
            safe.Input = Kit.Input("SafeInput", safe.transform);
            // Stop calls SaveCode.
            Kit.Button("SafeStop", safe.transform, "Stop", safe.SaveCode);
            // Five sounds each get their own clip, and only the rattle loops.
            safe.Rattle = Kit.Audio("SafeRattle", safe.transform, true, new AudioClip("safe-rattle", 1f));
            safe.Click = Kit.Audio("SafeClick", safe.transform, false, new AudioClip("safe-click", 0.2f));
            safe.Turn = Kit.Audio("SafeTurn", safe.transform, false, new AudioClip("safe-turn", 0.5f));
            safe.Reset = Kit.Audio("SafeReset", safe.transform, false, new AudioClip("safe-reset", 1.5f));
            safe.Opening = Kit.Audio("SafeOpening", safe.transform, false, new AudioClip("safe-opening", 3f));

            ti.ClearChimney2 = new ClearChimney2TextClass
            {
                TextsLine = 16, Texts = texts, SelectionsLine = 17, Options = options,
                XXXWordLine = 18, Manager = manager, SolutionLine = 19,
            };
        }

        /// <summary>Pressing the hidden word (JavelinWord) reveals it.</summary>
        static void BuildJavelin(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.BuildJavelinPanel = Kit.Make("BuildJavelinPanel", canvas, false);
            Transform panel = sm.BuildJavelinPanel.transform;
            // There are two texts and three selectors, and the manager keeps the three option
            // labels as Text1 to Text3.
            BuildJavelinManager manager = sm.BuildJavelinPanel.AddComponent<BuildJavelinManager>();
            Text[] texts = Texts("JavelinText", panel, 2);
            OptionsSelect[] options = Selectors("JavelinSelect", panel, 3);
            manager.Text1 = options[0].Text;
            manager.Text2 = options[1].Text;
            manager.Text3 = options[2].Text;
            // The word is the child label of the JavelinWord button. The manager holds that text,
            // while the button calls RevealWord.
            manager.XXXXX = Kit.Button("JavelinWord", panel, "XXXXX", manager.RevealWord).GetComponentInChildren<Text>();

            ti.BuildJavelin = new BuildJavelinTextClass
            {
                TextsLine = 23, Texts = texts, SelectionsLine = 24, Options = options,
                XXXWordLine = 25, Manager = manager, SolutionLine = 26,
            };
        }

        /// <summary>The sound composer: short and long signals make the pattern; Listen plays the clue.</summary>
        static void FindWater(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.FindWaterPanel = Kit.Make("FindWaterPanel", canvas, false);
            Transform panel = sm.FindWaterPanel.transform;
            // This uses the same two texts and three selectors, with FillWaterManager as the
            // manager.
            FillWaterManager manager = sm.FindWaterPanel.AddComponent<FillWaterManager>();
            Text[] texts = Texts("WaterText", panel, 2);
            OptionsSelect[] options = Selectors("WaterSelect", panel, 3);
            manager.Text1 = options[0].Text;
            manager.Text2 = options[1].Text;
            manager.Text3 = options[2].Text;
            manager.XXXXX = Kit.Label("WaterWord", panel, "XXXXX");

            // The composer links back to the manager and has its own pattern label and audio
            // source.
            SoundComposerManager composer = Kit.Make<SoundComposerManager>("SoundComposer", panel);
            composer.FillWaterMG = manager;
            composer.PatternText = Kit.Label("ComposerPattern", composer.transform);
            composer.MorseAudioSource = Kit.Audio("MorseAudio", composer.transform);
            Button[] buttons =
            {
                Kit.Button("ComposerShort", composer.transform, "", composer.AddShort),
                Kit.Button("ComposerLong", composer.transform, "", composer.AddLong),
                Kit.Button("ComposerClear", composer.transform, "", composer.Clear),
                Kit.Button("ComposerListen", composer.transform, "", composer.PlayMorse),
            };

            ti.FindWater = new FindWaterTextClass
            {
                TextsLine = 33, Texts = texts, SelectionsLine = 34, Options = options,
                XXXWordLine = 35, Manager = manager, SolutionLine = 36,
                ButtonText = buttons.Select(b => b.GetComponentInChildren<Text>()).ToArray(), ButtonTextLine = 37,
                MorseAudioSource = composer.MorseAudioSource, MorseFileLine = 41,
                SoundComposerMan = composer, MorseSolutionLine = 42,
            };
        }

        static void BuildBow(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.BuildBowPanel = Kit.Make("BuildBowPanel", canvas, false);
            BuildBowManager manager = sm.BuildBowPanel.AddComponent<BuildBowManager>();
            Text[] texts = Texts("BowText", sm.BuildBowPanel.transform, 2);
            OptionsSelect[] options = Selectors("BowSelect", sm.BuildBowPanel.transform, 4);
            manager.Text1 = options[0].Text;
            manager.Text2 = options[1].Text;
            manager.Text3 = options[2].Text;
            manager.Text4 = options[3].Text;

            ti.BuildBow = new BuildBowTextClass
            {
                TextsLine = 20, Texts = texts, SelectionsLine = 21, Options = options, Manager = manager, SolutionLine = 22,
            };
        }

        static void ClearChimney(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.ClearChimneyPanel = Kit.Make("ClearChimneyPanel", canvas, false);
            ClearChimneyManager manager = sm.ClearChimneyPanel.AddComponent<ClearChimneyManager>();
            Text[] texts = Texts("ChimneyText", sm.ClearChimneyPanel.transform, 2);
            OptionsSelect[] options = Selectors("ChimneySelect", sm.ClearChimneyPanel.transform, 4);
            manager.Text1 = options[0].Text;
            manager.Text2 = options[1].Text;
            manager.Text3 = options[2].Text;
            manager.Text4 = options[3].Text;

            ti.ClearChimney = new ClearChimneyTextClass
            {
                TextsLine = 13, Texts = texts, SelectionsLine = 14, Options = options, Manager = manager, SolutionLine = 15,
            };
        }

        /// <summary>The north star's texts and selectors sit in a scroll view that starts at the top.</summary>
        static void NorthStar(SoundManager sm, TextImporter ti, Transform canvas)
        {
            sm.NorthStarPanel = Kit.Make("NorthStarPanel", canvas, false);
            NorthStarManager manager = sm.NorthStarPanel.AddComponent<NorthStarManager>();
            // The content is the scroll rect's own object, and the ScrollRect is not stored
            // anywhere.
            Transform content = Kit.Make<ScrollRect>("NorthStarScroll", sm.NorthStarPanel.transform).transform;
            Text[] texts = Texts("StarText", content, 4);
            OptionsSelect[] options = Selectors("StarSelect", content, 4);
            manager.Text1 = options[0].Text;
            manager.Text2 = options[1].Text;
            manager.Text3 = options[2].Text;
            manager.Text4 = options[3].Text;

            ti.NorthStar = new NorthStarTextClass
            {
                TextsLine = 30, Texts = texts, SelectionsLine = 31, Options = options, Manager = manager, SolutionLine = 32,
            };
        }

        static Text[] Texts(string prefix, Transform parent, int count)
        {
            // Labels are named prefix1 to prefixN in creation order: count 2 with BeansText gives
            // BeansText1 and BeansText2.
            return Enumerable.Range(1, count).Select(i => Kit.Label(prefix + i, parent)).ToArray();
        }

        /// <summary>
        /// Swipe selectors named prefix1, prefix2 ...: each shows its option and marks
        /// it with one of four dots; a pointer press and release on it make the swipe.
        /// </summary>
        static OptionsSelect[] Selectors(string prefix, Transform parent, int count)
        {
            var selectors = new OptionsSelect[count];
            for (int i = 0; i < count; i++)
            {
                // Selector i is named prefix plus i + 1 and gets an Option label and four Dot
                // images, Dot1 to Dot4.
                GameObject go = Kit.Make(prefix + (i + 1), parent);
                OptionsSelect select = go.AddComponent<OptionsSelect>();
                select.Text = Kit.Label("Option", go.transform);
                select.Dots = Enumerable.Range(1, 4).Select(d => Kit.Make<Image>("Dot" + d, go.transform)).ToArray();
                // White and red are the two colours given to the selector.
                select.white = new Color(1, 1, 1);
                select.red = new Color(1, 0, 0);
                // Pointer down and up on the selector call its PointerDown and PointerUp.
                Kit.Pointer(go, select.PointerDown, select.PointerUp);
                selectors[i] = select;
            }
            return selectors;
        }
    }
}
