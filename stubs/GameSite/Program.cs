// Stand-in for the game's web site: console start for GameSiteServer.
// Port: first argument, else GAME_SITE_PORT, else 8123. Forms file: GAME_SITE_FORMS, else
// gamesite-forms.txt here. English text: GAME_SITE_TEXT, else src/Resources/english-main.txt.

namespace GameSite
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SITE_PORT");
            int port = 8123;
            if (!string.IsNullOrEmpty(portText) && !int.TryParse(portText, out port))
            {
                Console.Error.WriteLine("Not a port number: " + portText);
                return 2;
            }

            string formsFile = Setting("GAME_SITE_FORMS", "gamesite-forms.txt");
            string textFile = Setting("GAME_SITE_TEXT", Path.Combine("src", "Resources", "english-main.txt"));

            var server = new GameSiteServer(port, Path.GetFullPath(formsFile), Path.GetFullPath(textFile));
            server.Start();
            Console.WriteLine("Game site stand-in on http://127.0.0.1:" + server.Port);

            var done = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                done.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => done.Set();
            new Thread(() =>
            {
                // Ends when standard input closes.
                while (Console.In.ReadLine() != null)
                {
                }
                done.Set();
            }) { IsBackground = true }.Start();

            done.Wait();
            server.Stop();
            return 0;
        }

        static string Setting(string name, string fallback)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
