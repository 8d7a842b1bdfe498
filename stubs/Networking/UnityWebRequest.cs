// Stand-in for UnityEngine.Networking.UnityWebRequest, UnityWebRequestAsyncOperation and DownloadHandler
// (Unity engine networking), written from the game's calls: GET and form POST requests that really go out over
// HTTP when SendWebRequest is called and finish asynchronously (the operation's isDone turns true then).
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        /// Setting: when set (from GAME_SERVER_URL, e.g. "http://127.0.0.1:5080"), every request of WWW and
        /// UnityWebRequest goes to this scheme, host and port instead, keeping path and query.
        public static string serverOverride = Environment.GetEnvironmentVariable("GAME_SERVER_URL");

        readonly string url, method;
        readonly byte[] body;
        readonly string contentType;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        WebTransfer transfer;

        public DownloadHandler downloadHandler { get; }

        UnityWebRequest(string url, string method, byte[] body, string contentType)
        {
            this.url = url;
            this.method = method;
            this.body = body;
            this.contentType = contentType;
            downloadHandler = new DownloadHandler(() => transfer?.Done);
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", null, null);

        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, "POST", formData.data, "application/x-www-form-urlencoded");

        public void SetRequestHeader(string name, string value)
        {
            if (transfer != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (transfer != null) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            var op = new UnityWebRequestAsyncOperation();
            transfer = new WebTransfer(method, url, body, contentType, headers, () => { op.progress = 1f; op.isDone = true; });
            return op;
        }

        WebTransfer.Outcome Done => transfer?.Done;

        public Result result => Done?.result ?? Result.InProgress;
        public string error => Done?.error;
        public long responseCode => Done?.responseCode ?? 0;

        public void Dispose() => transfer?.Abort();
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { }
    }

    public class DownloadHandler
    {
        readonly Func<WebTransfer.Outcome> done;
        internal DownloadHandler(Func<WebTransfer.Outcome> done) => this.done = done;

        public byte[] data => done()?.body;
        public string text => WebTransfer.Text(data);
    }
}
