/*
 * Runs the game in a console. It registers the scenes, optionally sets the platform from the
 * GAME_PLATFORM variable, loads scene 0, and then steps frames of Host.FrameTime in real time. A
 * background thread reads stdin lines into a queue. The main loop takes at most one line per pass,
 * runs it through Run as that frame's input, steps one frame and prints. View compares the story
 * text and choice buttons with what it printed last and writes only the change, while Look lists
 * every shown control on demand. The loop ends once Host.QuitRequested is set.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The start: registers the scenes, loads scene 0 and runs the frame loop in real time, taking
    /// the typed commands between frames. It prints each line the game adds to its story text and
    /// each new set of choices.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// This is printed for any unknown word, or for a command missing what its guard needs,
        /// such as click with no name.
        /// </summary>
        const string Help = "commands: click NAME (or a button's LABEL) | type NAME TEXT | down NAME | up NAME | mouse X Y | key escape | wait SECONDS | look | quit";

        public static void Main()
        {
            // Setting the invariant culture on this thread and any new thread means float.Parse
            // and TryParse read 1.5 with a dot, whatever the machine's locale.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Scenes.Register();
            // A missing or unknown value leaves Host.Platform as it is.
            if (Enum.TryParse(Environment.GetEnvironmentVariable("GAME_PLATFORM"), out RuntimePlatform platform))
                Host.Platform = platform;
            // The first Show after loading prints the header for scene 0.
            var view = new View(Console.Out);
            Host.LoadScene(0);
            view.Show();

            var commands = new BlockingCollection<string>();
            // Stdin is read on its own background thread so the frame loop keeps running while no
            // line is typed. The thread does not keep the process alive. At end of input,
            // CompleteAdding marks the queue as finished.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();

            // frameClock is the game time already simulated, in real seconds since the stopwatch
            // started.
            var clock = Stopwatch.StartNew();
            double frameClock = 0;
            while (!Host.QuitRequested)
            {
                // Each command is the input of one frame, so a scene it loads is there for the next.
                if (commands.TryTake(out string command))
                {
                    // After the command's frame, frameClock jumps to now, so time spent waiting
                    // for input is not made up with a burst of frames.
                    Run(command, view);
                    // A command that asked to quit gets no further frame.
                    if (!Host.QuitRequested)
                        Host.Step();
                    view.Show();
                    frameClock = clock.Elapsed.TotalSeconds;
                    continue;
                }
                // IsCompleted is true only once input has ended and the queue is empty, so every
                // typed line runs before the quit.
                if (commands.IsCompleted)
                    Application.Quit();
                // This catch-up loop steps until simulated time passes the wall clock. For
                // example, with FrameTime 0.02, frameClock 1.00 and 1.05 s elapsed, frames run at
                // 1.00, 1.02 and 1.04, leaving frameClock at 1.06.
                while (frameClock < clock.Elapsed.TotalSeconds && !Host.QuitRequested)
                {
                    Host.Step();
                    view.Show();
                    frameClock += Host.FrameTime;
                }
                // A short sleep keeps the loop from spinning between frames.
                Thread.Sleep(5);
            }
        }

        public static void Run(string command, View view)
        {
            // The split gives at most three words: the verb, the first argument and everything
            // after it. This lets type keep spaces in its text.
            string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            string target = words.Length > 1 ? words[1] : null;
            // rest is the whole command after the verb, so click, down and up accept names or
            // labels with spaces. For example, "click Rate the game" gives rest "Rate the game".
            string rest = words.Length > 1 ? command.Trim().Substring(words[0].Length).Trim() : null;
            string problem = null;
            switch (words[0])
            {
                case "click" when target != null:
                    // If Find gives null, the first shown button whose label reads rest is tried
                    // instead. Host.Click reports a problem as a string, which is printed below.
                    problem = Host.Click(Host.Find(rest) ?? ByLabel(rest));
                    break;
                case "type" when target != null:
                    // "type NAME" with no text types an empty string.
                    problem = Host.Type(Host.Find(target), words.Length > 2 ? words[2] : "");
                    break;
                case "down" when target != null:
                    problem = Host.PointerDown(Host.Find(rest));
                    break;
                case "up" when target != null:
                    problem = Host.PointerUp(Host.Find(rest));
                    break;
                case "mouse" when words.Length == 3:
                    // The mouse command needs exactly two numbers.
                    Host.SetPointer(float.Parse(words[1]), float.Parse(words[2]));
                    break;
                case "key" when target == "escape":
                    Host.PressKey(KeyCode.Escape);
                    break;
                // This runs seconds / FrameTime frames, rounded up by the loop. With FrameTime
                // 0.02, "wait 1" gives 50 frames and "wait 0.05" gives 3. It stops early on quit.
                case "wait" when target != null && float.TryParse(target, out float seconds):
                    for (int i = 0; i < seconds / Host.FrameTime && !Host.QuitRequested; i++)
                    {
                        Host.Step();
                        view.Show();
                    }
                    break;
                case "look":
                    view.Look();
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    view.Print(Help);
                    break;
            }
            // Only the commands that go through Host calls can set a problem. It is echoed as
            // "(verb rest: problem)".
            if (problem != null)
                view.Print("(" + words[0] + " " + rest + ": " + problem + ")");
        }

        /// <summary>A shown button whose label reads the text, for buttons made at run time (the task list).</summary>
        static GameObject ByLabel(string label)
        {
            // Returns the first active object with a Button whose first Text, on itself or a
            // child, matches exactly, or null if there is none.
            return Host.Objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Button>() != null
                && o.GetComponentInChildren<Text>()?.text == label);
        }
    }

    /// <summary>What the player sees: new story lines, new choices, the scene, and on `look` the controls, the open full text and the tasks button's pulse.</summary>
    public class View
    {
        readonly TextWriter output;
        /// <summary>
        /// -1 matches no scene, so the first Show prints a header.
        /// </summary>
        int scene = -1;
        /// <summary>
        /// story and choices hold what was last printed, for comparison on the next Show.
        /// </summary>
        string story = "", choices = "";

        public View(TextWriter output)
        {
            this.output = output;
        }

        public void Print(string line)
        {
            output.WriteLine(line);
        }

        public void Show()
        {
            // A scene change clears both, so the new scene's text and choices print in full.
            if (Host.Scene != scene)
            {
                scene = Host.Scene;
                story = choices = "";
                Print("-- scene " + scene + " --");
            }
            SoundManager sm = GameObject.FindGameObjectWithTag("SoundManager")?.GetComponent<SoundManager>();
            // Scenes without a tagged SoundManager print only their header.
            if (sm == null)
                return;
            string text = sm.TextOutput.text;
            // If the text still begins with what was printed, only the tail is new: going from
            // story "A" to text "AB" prints just "B". A text that no longer starts with the old
            // story is printed whole.
            string added = text.StartsWith(story) ? text.Substring(story.Length) : text;
            story = text;
            foreach (string line in added.Split('\n').Where(l => l.Length > 0))
                Print(line.StartsWith("<color") ? "  > " + Plain(line) : line);
            // Of the four choices and Retry, the ones active in the hierarchy are listed as [name:
            // "label"], joined by two spaces.
            string shown = string.Join("  ", new[] { sm.Button1, sm.Button2, sm.Button3, sm.Button4, sm.RetryButton }
                .Where(b => b.activeInHierarchy).Select(b => "[" + b.name + ": " + Label(b) + "]"));
            // The list is printed only when the set has changed and is not empty. choices is
            // updated either way, so a set that is hidden and shown again prints again.
            if (shown != choices && shown.Length > 0)
                Print("choices: " + shown);
            choices = shown;
        }

        /// <summary>Every text, button, toggle, input field and pressable object shown now, with its label or text.</summary>
        public void Look()
        {
            foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
            {
                // Objects with a PointerTrigger are listed as press targets.
                if (o.GetComponent<PointerTrigger>() != null)
                    Print(("  press " + o.name + " " + Label(o)).TrimEnd());
                Text text = o.GetComponent<Text>();
                // BigTextOutput prints every non-empty line with tags stripped. Any other text
                // prints unless it is empty, is the story output that Show already covers, or is
                // the label under a control or press target, which prints with its owner.
                if (o.name == "BigTextOutput")
                    Print("  text BigTextOutput:\n    " + string.Join("\n    ", text.text.Split('\n').Where(l => l.Length > 0).Select(Plain)));
                else if (text != null && text.text.Length > 0 && o.name != "TextOutput"
                    && o.transform.parent?.gameObject.GetComponent<Selectable>() == null && o.transform.parent?.gameObject.GetComponent<PointerTrigger>() == null)
                    Print("  text " + o.name + " \"" + Plain(text.text) + "\"");
                // Only enabled Selectables are listed, and those not interactable get "(locked)".
                Selectable control = o.GetComponent<Selectable>();
                if (control == null || !control.enabled)
                    continue;
                string state = control.interactable ? "" : " (locked)";
                // Input fields show their current text, and toggles show their label and "(on)".
                // Anything else, such as a button or slider, is named by its lower-cased type, and
                // TasksButton gets "(pulsing)" while its Animation is enabled.
                if (control is InputField field)
                    Print("  input " + o.name + " \"" + field.text + "\"" + state);
                else if (control is Toggle toggle)
                    Print("  toggle " + o.name + " " + Label(o) + (toggle.isOn ? " (on)" : "") + state);
                else
                    Print("  " + control.GetType().Name.ToLower() + " " + o.name + " " + Label(o) + state
                        + (o.name == "TasksButton" && o.GetComponent<Animation>().enabled ? " (pulsing)" : ""));
            }
        }

        static string Label(GameObject o)
        {
            Text label = o.GetComponentInChildren<Text>();
            // Returns the first Text on the object or its children, with tags stripped and in
            // quotes, or an empty string when there is none.
            return label == null ? "" : "\"" + Plain(label.text) + "\"";
        }

        static string Plain(string text)
        {
            // Drops anything in angle brackets and turns newlines into spaces. For example,
            // "<b>Hi</b>" followed by a newline and "there" becomes "Hi there".
            return Regex.Replace(text, "<[^>]*>", "").Replace("\n", " ").Trim();
        }
    }
}
