// Stand-in for the game's web servers, written from the game's calls: scores.example and leaderboard.example
// (HighScoreManager's GET /api/v1/scores?levelmode=&days=, SubmitScore's form POST /api/v1/scores),
// versions.example (UIControl_Intro's GET /latest_versions/am3d1_pcmac.php) and sysazo.com (Purchaser's form POST
// /jalvibex/sales/addSale.php). One HTTP server on a free port of 127.0.0.1 that the game's hosts are pointed at
// (UnityWebRequest.serverOverride): it keeps the scores posted to it, per level mode and with their time, and
// answers the scores of a level mode within the days asked, best first, as {"data":[{"username":..,"score":..}]};
// it answers the version check with the latest version it is given; it records the sales posted to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed class WebServer : IDisposable
    {
        public sealed record Score(int levelMode, string username, int score, DateTime time);
        public sealed record Sale(string name, string amount, DateTime time);

        readonly HttpListener listener = new HttpListener();
        readonly List<Score> scores = new List<Score>();
        readonly List<Sale> sales = new List<Sale>();
        readonly string latestVersion;

        /// Where the server listens, e.g. "http://127.0.0.1:40123".
        public string Url { get; }

        /// Starts listening on a free port of 127.0.0.1; the version check answers latestVersion.
        public WebServer(string latestVersion)
        {
            this.latestVersion = latestVersion;
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port;
                listener.Prefixes.Add(Url + "/");
                try { listener.Start(); break; }
                catch (HttpListenerException) when (attempt < 5) { listener.Prefixes.Clear(); }
            }
            Task.Run(Serve);
        }

        public IReadOnlyList<Score> Scores { get { lock (scores) return scores.ToList(); } }
        public IReadOnlyList<Sale> Sales { get { lock (sales) return sales.ToList(); } }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync().ConfigureAwait(false); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int status = 200;
            string body, type = "text/plain";
            try
            {
                string route = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/').ToLowerInvariant();
                switch (route)
                {
                    case "GET /api/v1/scores":
                        (status, body) = ListScores(request.QueryString["levelmode"], request.QueryString["days"]);
                        type = "application/json";
                        break;
                    case "POST /api/v1/scores":
                        (status, body) = PostScore(Form(request));
                        type = "application/json";
                        break;
                    case "GET /latest_versions/am3d1_pcmac.php":
                        body = latestVersion;
                        break;
                    case "POST /jalvibex/sales/addsale.php":
                        (status, body) = PostSale(Form(request));
                        break;
                    default:
                        (status, body) = (404, "not found");
                        break;
                }
            }
            catch (Exception e) { (status, body) = (500, e.Message); }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = type + "; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException) { }
        }

        (int, string) ListScores(string levelMode, string days)
        {
            if (!int.TryParse(levelMode, NumberStyles.Integer, CultureInfo.InvariantCulture, out int mode) ||
                !double.TryParse(days, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) || d < 0)
                return (400, "{\"error\":\"levelmode and days are required numbers\"}");
            DateTime since = DateTime.UtcNow - TimeSpan.FromDays(Math.Min(d, 36500));
            List<Score> found;
            lock (scores) found = scores.Where(s => s.levelMode == mode && s.time >= since).OrderByDescending(s => s.score).ThenBy(s => s.time).ToList();
            return (200, JsonSerializer.Serialize(new { data = found.Select(s => new { s.username, s.score }) }));
        }

        (int, string) PostScore(Dictionary<string, string> form)
        {
            if (!form.TryGetValue("levelmode", out string m) || !int.TryParse(m, NumberStyles.Integer, CultureInfo.InvariantCulture, out int mode) ||
                !form.TryGetValue("score", out string v) || !int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int score) ||
                !form.TryGetValue("username", out string name))
                return (400, "{\"error\":\"levelmode, username and score are required\"}");
            var entry = new Score(mode, name, score, DateTime.UtcNow);
            lock (scores) scores.Add(entry);
            return (201, JsonSerializer.Serialize(new { entry.username, entry.score }));
        }

        (int, string) PostSale(Dictionary<string, string> form)
        {
            if (!form.TryGetValue("sale_name", out string name) || !form.TryGetValue("sale_amount", out string amount))
                return (400, "sale_name and sale_amount are required");
            lock (sales) sales.Add(new Sale(name, amount, DateTime.UtcNow));
            return (200, "OK");
        }

        /// The url-encoded form of a POST body.
        static Dictionary<string, string> Form(HttpListenerRequest request)
        {
            string text;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            var form = new Dictionary<string, string>();
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                form[key] = WebUtility.UrlDecode(eq < 0 ? "" : pair.Substring(eq + 1));
            }
            return form;
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); }
            catch (ObjectDisposedException) { }
        }
    }
}
