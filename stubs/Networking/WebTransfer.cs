// Stand-in for the HTTP transport under UnityEngine.Networking.UnityWebRequest and UnityEngine.WWW (Unity engine
// networking): one real HTTP exchange through System.Net.Http.HttpClient, started at once on the thread pool and
// published, when the response or the failure arrives, as one immutable outcome the frame loop can poll.
// When UnityWebRequest.serverOverride is set, scheme, host and port are replaced by it (path and query kept) and
// the host the game asked for goes along in the header X-Original-Host.
// Frames are simulated, not timed: before each frame the loop gives the requests in flight time to finish (each
// at most 10 s from its start), so a reply from a server on this machine reaches the game on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    internal sealed class WebTransfer
    {
        internal sealed class Outcome
        {
            internal UnityWebRequest.Result result;
            internal long responseCode;
            internal byte[] body;
            internal string error;
        }

        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false, AllowAutoRedirect = true });
        static readonly List<(Task task, DateTime until)> inFlight = new List<(Task, DateTime)>();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        Outcome outcome;

        /// The finished exchange, or null while it is in progress (safe to read from the main thread).
        internal Outcome Done => Volatile.Read(ref outcome);

        internal WebTransfer(string method, string url, byte[] body, string contentType, List<KeyValuePair<string, string>> headers, Action completed)
        {
            HttpRequestMessage message;
            try { message = Build(method, url, body, contentType, headers); }
            catch (UriFormatException)
            {
                Finish(new Outcome { result = UnityWebRequest.Result.ConnectionError, error = "Malformed URL" }, completed);
                return;
            }
            Task task = Task.Run(() => Run(message, completed));
            lock (inFlight) inFlight.Add((task, DateTime.UtcNow.AddSeconds(10)));
        }

        /// Waits for the requests in flight, each until it is done or 10 s after its start; the frame loop calls it.
        internal static void Settle()
        {
            List<(Task task, DateTime until)> waiting;
            lock (inFlight)
            {
                inFlight.RemoveAll(f => f.task.IsCompleted || f.until <= DateTime.UtcNow);
                waiting = inFlight.ToList();
            }
            foreach (var (task, until) in waiting)
            {
                TimeSpan left = until - DateTime.UtcNow;
                if (left > TimeSpan.Zero) task.Wait(left);
            }
        }

        /// Completes a partial URL as Unity documents it: "//host/..." gets https:, "/path" goes to https://localhost,
        /// anything System.Uri cannot read as absolute gets http:// in front.
        internal static string Complete(string url)
        {
            if (url.StartsWith("//")) return "https:" + url;
            if (url.StartsWith("/")) return "https://localhost" + url;
            return Uri.TryCreate(url, UriKind.Absolute, out Uri u) && (u.Scheme == "http" || u.Scheme == "https") ? url : "http://" + url;
        }

        static HttpRequestMessage Build(string method, string url, byte[] body, string contentType, List<KeyValuePair<string, string>> headers)
        {
            var target = new Uri(Complete(url));
            Uri sendTo = target;
            string over = UnityWebRequest.serverOverride;
            if (!string.IsNullOrEmpty(over))
            {
                var server = new Uri(over);
                sendTo = new UriBuilder(target) { Scheme = server.Scheme, Host = server.Host, Port = server.Port }.Uri;
            }
            var message = new HttpRequestMessage(new HttpMethod(method), sendTo);
            if (body != null)
            {
                message.Content = new ByteArrayContent(body);
                if (contentType != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            }
            foreach (var h in headers)
            {
                if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && message.Content != null)
                {
                    message.Content.Headers.Remove("Content-Type");
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                else message.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            if (sendTo != target) message.Headers.TryAddWithoutValidation("X-Original-Host", target.Authority);
            return message;
        }

        async Task Run(HttpRequestMessage message, Action completed)
        {
            Outcome o;
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(message, cancel.Token).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                    int code = (int)response.StatusCode;
                    o = new Outcome { responseCode = code, body = body, result = UnityWebRequest.Result.Success };
                    if (code >= 400)
                    {
                        o.result = UnityWebRequest.Result.ProtocolError;
                        o.error = ("HTTP/1.1 " + code + " " + response.ReasonPhrase).TrimEnd();
                    }
                }
            }
            catch (HttpRequestException e)
            {
                o = Failed(e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host"
                    : e.HttpRequestError == HttpRequestError.ConnectionError ? "Cannot connect to destination host"
                    : e.Message);
            }
            catch (OperationCanceledException)
            {
                o = Failed(cancel.IsCancellationRequested ? "Request aborted" : "Request timeout");
            }
            catch (Exception e)
            {
                o = Failed(e.Message);
            }
            finally { message.Dispose(); }
            Finish(o, completed);
        }

        static Outcome Failed(string error) =>
            new Outcome { result = UnityWebRequest.Result.ConnectionError, error = string.IsNullOrEmpty(error) ? "Unknown Error" : error };

        void Finish(Outcome o, Action completed)
        {
            Volatile.Write(ref outcome, o);
            Interlocked.MemoryBarrier();
            completed?.Invoke();
        }

        internal void Abort() => cancel.Cancel();

        /// The body as text: UTF-8 unless a byte order mark says otherwise; empty when nothing arrived.
        internal static string Text(byte[] body)
        {
            if (body == null || body.Length == 0) return "";
            using (var reader = new StreamReader(new MemoryStream(body), Encoding.UTF8, true)) return reader.ReadToEnd();
        }
    }
}
