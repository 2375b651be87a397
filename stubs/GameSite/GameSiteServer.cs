// Stand-in for the game's web site: answers the form posts (survey, mail a friend, leave mail)
// and serves the downloadable English text, on 127.0.0.1 only.

using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GameSite
{
    public class GameSiteServer
    {
        static readonly string[] FormPaths = { "/survey.php", "/mailafriend.php", "/tgwstw_leavemail.php" };
        const string TextPath = "/TGWSTW/english.txt";

        readonly string formsFile;
        readonly string englishTextFile;
        readonly object sync = new object();
        HttpListener listener;
        bool stopped;

        public int Port { get; private set; }

        public List<(string Path, Dictionary<string, string> Fields)> Received { get; } =
            new List<(string Path, Dictionary<string, string> Fields)>();

        public GameSiteServer(int port, string formsFile, string englishTextFile)
        {
            Port = port;
            this.formsFile = formsFile;
            this.englishTextFile = englishTextFile;
        }

        public void Start()
        {
            if (Port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Task.Run(AcceptLoop);
        }

        public void Stop()
        {
            lock (sync)
            {
                if (stopped || listener == null)
                {
                    return;
                }
                stopped = true;
            }
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // listener stopped
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                string method = context.Request.HttpMethod;

                if (method == "POST" && FormPaths.Contains(path))
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    RecordForm(path, ParseForm(body));
                    Answer(context, 200, "OK");
                }
                else if ((method == "GET" || method == "HEAD") && path == TextPath && File.Exists(englishTextFile))
                {
                    Answer(context, 200, File.ReadAllText(englishTextFile));
                }
                else
                {
                    Answer(context, 404, "Not found");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Game site stand-in: " + e.Message);
                try
                {
                    context.Response.Abort();
                }
                catch (Exception)
                {
                }
            }
        }

        static Dictionary<string, string> ParseForm(string body)
        {
            var fields = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                fields[name] = value;
            }
            return fields;
        }

        void RecordForm(string path, Dictionary<string, string> fields)
        {
            var line = new StringBuilder(path);
            foreach (var field in fields)
            {
                // Keep one line per form: line breaks inside a value are written as \n.
                string value = field.Value.Replace("\r", "\\r").Replace("\n", "\\n");
                line.Append(' ').Append(field.Key).Append('=').Append(value);
            }

            lock (sync)
            {
                Console.WriteLine(line.ToString());
                if (!string.IsNullOrEmpty(formsFile))
                {
                    File.AppendAllText(formsFile, line + Environment.NewLine);
                }
                Received.Add((path, fields));
            }
        }

        static void Answer(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            if (context.Request.HttpMethod != "HEAD")
            {
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }
    }
}
