// Stand-in for Unity's web requests (UnityEngine.Networking.UnityWebRequest and its handlers, WWW, WWWForm, Caching, AssetBundle): real HTTP through HttpClient: not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine.Networking;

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
            public Dictionary<string, string> headers = new Dictionary<string, string>();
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
                    foreach (var h in resp.Headers.Concat(resp.Content.Headers)) reply.headers[h.Key] = string.Join(", ", h.Value);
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
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
    }

    public static class Caching
    {
        static readonly Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();
        public static bool ready => true;
        public static bool IsVersionCached(string url, int version) { lock (cache) return cache.ContainsKey(Key(url, version)); }
        public static bool ClearCache() { lock (cache) cache.Clear(); return true; }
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
        public bool Contains(string name) { return names.Any(n => string.Equals(System.IO.Path.GetFileNameWithoutExtension(n), name, StringComparison.OrdinalIgnoreCase)); }
        public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
        public Object LoadAsset(string name) { return Resources.Load(name); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Task<WebTransport.Reply> task;
        WebTransport.Reply reply;
        Texture2D tex;
        AssetBundle bundle;
        readonly int cacheVersion = -1;

        public string url { get; }

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            task = WebTransport.Send(postData == null ? "GET" : "POST", url, postData,
                postData != null && (headers == null || !headers.ContainsKey("Content-Type"))
                    ? new Dictionary<string, string>(headers ?? new Dictionary<string, string>()) { { "Content-Type", "application/x-www-form-urlencoded" } }
                    : headers);
        }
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
        public byte[] bytes => Done().body ?? new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Dictionary<string, string> responseHeaders => Done().headers;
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
    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; private set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        public bool isDone { get; private set; }
        internal virtual void Receive(byte[] bytes) { data = bytes ?? new byte[0]; isDone = true; }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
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
        public static UnityWebRequest GetTexture(string uri) { return new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null); }
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) { return GetTexture(uri); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        protected internal override bool IsDone() { webRequest.Finish(); return true; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbDELETE = "DELETE", kHttpVerbHEAD = "HEAD";

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        Task<WebTransport.Reply> task;
        WebTransport.Reply reply;
        UnityWebRequestAsyncOperation operation;

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }
        public UnityWebRequest(string url) : this(url, kHttpVerbGET) { }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Delete(string uri) { return new UnityWebRequest(uri, kHttpVerbDELETE); }
        public static UnityWebRequest Head(string uri) { return new UnityWebRequest(uri, kHttpVerbHEAD); }
        /// <summary>Posts the string as it is, as a form body (the stand-in does not re-escape it).</summary>
        public static UnityWebRequest Post(string uri, string postData)
        {
            return WithBody(uri, kHttpVerbPOST, Encoding.UTF8.GetBytes(postData ?? ""), "application/x-www-form-urlencoded");
        }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return WithBody(uri, kHttpVerbPOST, formData.data, "application/x-www-form-urlencoded");
        }
        public static UnityWebRequest Put(string uri, string bodyData) { return WithBody(uri, kHttpVerbPUT, Encoding.UTF8.GetBytes(bodyData ?? ""), null); }
        public static UnityWebRequest Put(string uri, byte[] bodyData) { return WithBody(uri, kHttpVerbPUT, bodyData, null); }
        static UnityWebRequest WithBody(string uri, string method, byte[] body, string contentType)
        {
            var r = new UnityWebRequest(uri, method, new DownloadHandlerBuffer(), new UploadHandlerRaw(body) { contentType = contentType });
            if (contentType != null) r.SetRequestHeader("Content-Type", contentType);
            return r;
        }

        public void SetRequestHeader(string name, string value) { requestHeaders[name] = value; }
        public string GetRequestHeader(string name) { return requestHeaders.TryGetValue(name, out var v) ? v : null; }

        /// <summary>Starts the HTTP request; the operation's isDone waits for its answer.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) return operation;
            var headers = new Dictionary<string, string>(requestHeaders);
            if (uploadHandler?.contentType != null && !headers.Keys.Any(k => string.Equals(k, "Content-Type", StringComparison.OrdinalIgnoreCase)))
                headers["Content-Type"] = uploadHandler.contentType;
            task = WebTransport.Send(method ?? kHttpVerbGET, url, uploadHandler?.data, headers);
            operation = new UnityWebRequestAsyncOperation { webRequest = this };
            // A caller that only listens to `completed` hears it at the end of the first frame after the answer.
            Action poll = null;
            poll = () => { if (task.IsCompleted) { Engine.EndOfFrame -= poll; Finish(); } };
            Engine.EndOfFrame += poll;
            return operation;
        }
        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }

        internal void Finish()
        {
            if (reply != null || task == null) return;
            reply = WebTransport.Wait(task);
            downloadHandler?.Receive(reply.body);
            operation?.InvokeCompleted();
        }
        WebTransport.Reply Reply() { Finish(); return reply; }

        public bool isDone => task != null && Reply() != null;
        public Result result
        {
            get
            {
                var r = Reply();
                if (r == null) return Result.InProgress;
                return r.connectionFailed ? Result.ConnectionError : r.error != null ? Result.ProtocolError : Result.Success;
            }
        }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public string error => Reply()?.error;
        public long responseCode => Reply()?.code ?? 0;
        public float downloadProgress => reply != null ? 1f : 0f;
        public float uploadProgress => task != null ? 1f : 0f;
        public ulong downloadedBytes => (ulong)(reply?.body?.Length ?? 0);
        public string GetResponseHeader(string name)
        {
            var r = Reply();
            if (r == null) return null;
            foreach (var h in r.headers) if (string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase)) return h.Value;
            return null;
        }
        public Dictionary<string, string> GetResponseHeaders() { return Reply()?.headers; }
        public void Abort() { }
        public void Dispose() { }
    }
}
