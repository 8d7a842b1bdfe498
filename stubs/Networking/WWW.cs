// Stand-in for UnityEngine.WWW and UnityEngine.WWWForm (Unity engine networking, legacy), written from the game's
// calls: a GET that really goes out over HTTP when constructed and can be yielded from a coroutine until it is
// done, and a url-encoded form for UnityWebRequest.Post.
using System.Collections.Generic;
using System.Net;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        readonly WebTransfer transfer;

        public WWW(string url)
        {
            transfer = new WebTransfer("GET", url, null, null, new List<KeyValuePair<string, string>>(), null);
        }

        public bool isDone => transfer.Done != null;
        public override bool keepWaiting => !isDone;
        public string error => transfer.Done?.error;
        public string text => WebTransfer.Text(transfer.Done?.body);

        /// A new texture of the downloaded image's size (PNG or JPG); an 8x8 question-mark stand-in when the data is
        /// not an image, as Unity documents.
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(8, 8);
                t.LoadImage(transfer.Done?.body);
                return t;
            }
        }
    }

    public class WWWForm
    {
        readonly StringBuilder fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (fields.Length > 0) fields.Append('&');
            fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
        }

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        /// The url-encoded body (UTF-8).
        public byte[] data => Encoding.UTF8.GetBytes(fields.ToString());
    }
}
