// Stand-in for Unity's web requests (UnityEngine.Networking.UnityWebRequest and its handlers, WWW, WWWForm, Caching, AssetBundle): real HTTP through HttpClient: not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // The HTTP exchange behind UnityWebRequest and WWW. A request waits at most Timeout when the game asks if it is done.
    internal static class WebTransport
    {
        internal static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        internal sealed class Reply
        {
            public long code;
            public byte[] body;
            public string error;          // null on a 2xx/3xx answer
            public bool connectionFailed; // no answer at all
        }

        internal static Task<Reply> Send(string method, string url, byte[] body, IDictionary<string, string> headers)
        {
            return Task.Run(async () =>
            {
                var reply = new Reply();
                try
                {
                    using var msg = new HttpRequestMessage(new HttpMethod(method), url);
                    string contentType = null;
                    if (headers != null)
                        foreach (var h in headers)
                        {
                            if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                            else msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    if (body != null)
                    {
                        msg.Content = new ByteArrayContent(body);
                        if (contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    using var cts = new System.Threading.CancellationTokenSource(Timeout);
                    using var resp = await client.SendAsync(msg, cts.Token).ConfigureAwait(false);
                    reply.code = (long)resp.StatusCode;
                    reply.body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (reply.code >= 400) reply.error = "HTTP/1.1 " + reply.code + " " + resp.ReasonPhrase;
                }
                catch (Exception e)
                {
                    reply.connectionFailed = true;
                    reply.error = e is TaskCanceledException || e is OperationCanceledException ? "Request timeout" : "Cannot connect to destination host (" + e.Message + ")";
                }
                return reply;
            });
        }

        /// <summary>Blocks until the reply is in, or the timeout passes (then a connection error).</summary>
        internal static Reply Wait(Task<Reply> task)
        {
            if (task.Wait(Timeout + TimeSpan.FromSeconds(1))) return task.Result;
            return new Reply { connectionFailed = true, error = "Request timeout" };
        }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
    }

    public static class Caching
    {
        static readonly Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();
        public static bool ready => true;
        public static bool IsVersionCached(string url, int version) { lock (cache) return cache.ContainsKey(Key(url, version)); }
        internal static byte[] Get(string url, int version) { lock (cache) return cache.TryGetValue(Key(url, version), out var b) ? b : null; }
        internal static void Put(string url, int version, byte[] bytes) { lock (cache) cache[Key(url, version)] = bytes; }
        static string Key(string url, int version) { return version + "|" + url; }
    }

    /// <summary>
    /// A downloaded bundle. The stand-in reads no Unity bundle format: if the downloaded data is text, its lines are the
    /// asset names; LoadAsset hands on to Resources.Load (a data file or a blank placeholder of the asked type).
    /// </summary>
    public class AssetBundle : Object
    {
        string[] names = new string[0];
        public AssetBundle() { }
        internal AssetBundle(string name, byte[] data)
        {
            this.name = name;
            if (data != null && data.Length > 0 && !data.Take(512).Any(b => b == 0))
                names = Encoding.UTF8.GetString(data).Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }
        public string[] GetAllAssetNames() { return (string[])names.Clone(); }
        public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
        public Object LoadAsset(string name) { return Resources.Load(name); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class WWW : CustomYieldInstruction
    {
        readonly Task<WebTransport.Reply> task;
        WebTransport.Reply reply;
        Texture2D tex;
        AssetBundle bundle;
        readonly int cacheVersion = -1;

        readonly string url;

        public WWW(string url) { this.url = url; task = WebTransport.Send("GET", url, null, null); }
        public WWW(string url, WWWForm form) { this.url = url; task = WebTransport.Send("POST", url, form.data, form.headers); }
        WWW(string url, int version, byte[] cached)
        {
            this.url = url;
            cacheVersion = version;
            if (cached != null) reply = new WebTransport.Reply { code = 200, body = cached };
            else task = WebTransport.Send("GET", url, null, null);
        }

        /// <summary>Gives the cached bytes of that url and version, or downloads them and caches them on success.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url, version, Caching.Get(url, version));
        }

        WebTransport.Reply Done()
        {
            if (reply == null)
            {
                reply = WebTransport.Wait(task);
                if (cacheVersion >= 0 && reply.error == null) Caching.Put(url, cacheVersion, reply.body ?? new byte[0]);
            }
            return reply;
        }

        /// <summary>Blocks until the answer is in (at most the timeout), then true.</summary>
        public bool isDone { get { Done(); return true; } }
        public override bool keepWaiting => !isDone;
        public float progress => reply != null || (task != null && task.IsCompleted) ? 1f : 0f;
        public string error => Done().error;
        byte[] bytes => Done().body ?? new byte[0];
        public Texture2D texture
        {
            get
            {
                if (Done().error != null) return null;
                if (tex == null) { tex = new Texture2D(8, 8) { name = url }; tex.LoadImage(bytes); }
                return tex;
            }
        }
        public AssetBundle assetBundle => Done().error != null ? null : bundle ?? (bundle = new AssetBundle(url, bytes));
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class UploadHandler
    {
        public byte[] data { get; protected set; }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        internal void Receive(byte[] bytes) { data = bytes ?? new byte[0]; }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;
        public Texture2D texture
        {
            get
            {
                if (tex == null && data != null) { tex = new Texture2D(8, 8); tex.LoadImage(data); }
                return tex;
            }
        }
        public static Texture2D GetContent(UnityWebRequest www) { return (www.downloadHandler as DownloadHandlerTexture)?.texture; }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET) { downloadHandler = new DownloadHandlerTexture() }; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest webRequest;
        protected internal override bool IsDone() { webRequest.Finish(); return true; }
    }

    public class UnityWebRequest
    {
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST";

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        Task<WebTransport.Reply> task;
        WebTransport.Reply reply;
        UnityWebRequestAsyncOperation operation;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }

        /// <summary>Starts the HTTP request; the operation's isDone waits for its answer.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) return operation;
            task = WebTransport.Send(method, url, uploadHandler?.data, requestHeaders);
            return operation = new UnityWebRequestAsyncOperation { webRequest = this };
        }

        internal void Finish()
        {
            if (reply != null || task == null) return;
            reply = WebTransport.Wait(task);
            downloadHandler?.Receive(reply.body);
        }
        WebTransport.Reply Reply() { Finish(); return reply; }

        public bool isNetworkError => Reply()?.connectionFailed == true;
        public bool isHttpError => Reply() is WebTransport.Reply r && !r.connectionFailed && r.error != null;
        public string error => Reply()?.error;
    }
}
