// Stand-in for UnityEngine WWW and UnityEngine.Networking (Unity engine API), written from this project's calls.
// Requests run for real on a worker thread (System.Net.Http; file:// URLs and plain paths read the file)
// and finish asynchronously: isDone turns true by itself, so both coroutines and busy-waits see it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class WebResult
    {
        public byte[] data = new byte[0];
        public long code;
        public string error;
        public Dictionary<string, string> headers = new Dictionary<string, string>();
    }

    internal static class WebFetch
    {
        static readonly HttpClient s_http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true }) { Timeout = TimeSpan.FromSeconds(60) };

        public static Task<WebResult> Run(string url, string method, byte[] body, string contentType, Dictionary<string, string> headers, int timeoutSeconds)
        {
            return Task.Run(async () =>
            {
                var r = new WebResult();
                try
                {
                    if (url == null) throw new ArgumentNullException(nameof(url));
                    if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) || !url.Contains("://"))
                    {
                        var path = url.Contains("://") ? Uri.UnescapeDataString(new Uri(url).AbsolutePath) : url;
                        if (!File.Exists(path)) { r.error = "Cannot connect to destination host"; return r; }
                        r.data = File.ReadAllBytes(path); r.code = 200;
                        return r;
                    }
                    using (var msg = new HttpRequestMessage(new HttpMethod(method), url))
                    {
                        if (body != null) { msg.Content = new ByteArrayContent(body); if (contentType != null) msg.Content.Headers.TryAddWithoutValidation("Content-Type", contentType); }
                        if (headers != null) foreach (var h in headers) if (!msg.Headers.TryAddWithoutValidation(h.Key, h.Value)) msg.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        using (var cts = new System.Threading.CancellationTokenSource(timeoutSeconds > 0 ? TimeSpan.FromSeconds(timeoutSeconds) : TimeSpan.FromSeconds(60)))
                        using (var resp = await s_http.SendAsync(msg, cts.Token).ConfigureAwait(false))
                        {
                            r.code = (long)resp.StatusCode;
                            r.data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                            foreach (var h in resp.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                            foreach (var h in resp.Content.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        }
                    }
                }
                catch (TaskCanceledException) { r.error = "Request timeout"; }
                catch (HttpRequestException e) { r.error = "Cannot connect to destination host (" + e.Message + ")"; }
                catch (Exception e) { r.error = e.Message; }
                return r;
            });
        }
    }

    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => m_fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public Dictionary<string, string> headers => new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_fields) { if (sb.Length > 0) sb.Append('&'); sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value ?? "")); }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Task<WebResult> m_task;
        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_task = WebFetch.Run(url, postData == null ? "GET" : "POST", postData, "application/x-www-form-urlencoded", headers, 0);
        }
        public string url { get; }
        public bool isDone => m_task.IsCompleted;
        public override bool keepWaiting => !isDone;
        /// <summary>
        /// Progress is only 0 or 1 in this stub, unlike Unity, which reports fractional progress
        /// while the transfer runs.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        WebResult R => m_task.IsCompleted ? m_task.Result : null;
        public string error { get { var r = R; if (r == null) return null; if (r.error != null) return r.error; return r.code >= 400 ? r.code + " " + (System.Net.HttpStatusCode)r.code : null; } }
        public byte[] bytes => R?.data ?? new byte[0];
        public int bytesDownloaded => bytes.Length;
        public string text => Encoding.UTF8.GetString(bytes);
        public Dictionary<string, string> responseHeaders => R?.headers ?? new Dictionary<string, string>();
        /// <summary>
        /// The downloaded bytes are ignored and a blank 2x2 texture is returned, unlike Unity,
        /// which decodes the image data.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(url) };
        public AssetBundle assetBundle => AssetBundle.LoadFromMemory(bytes);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        internal byte[] m_data;
        public bool isDone { get; internal set; }
        public byte[] data => GetData();
        public string text => GetText();
        protected virtual byte[] GetData() => m_data;
        protected virtual string GetText() { var d = GetData(); return d == null ? null : Encoding.UTF8.GetString(d); }
        protected virtual bool ReceiveData(byte[] data, int dataLength) => true;
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }
        protected virtual float GetProgress() => isDone ? 1f : 0f;
        internal void Deliver(byte[] d)
        {
            m_data = d;
            ReceiveContentLength(d.Length);
            // The whole body reaches ReceiveData in one call after the transfer ends, unlike
            // Unity, which calls it for each chunk as data arrives.
            if (d.Length > 0) ReceiveData(d, d.Length);
            CompleteContent();
            isDone = true;
        }
        public virtual void Dispose() { }
    }
    public sealed class DownloadHandlerBuffer : DownloadHandler { }
    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript() { }
        public DownloadHandlerScript(byte[] preallocatedBuffer) { }
    }
    public class UploadHandler : IDisposable { internal byte[] m_data; public byte[] data => m_data; public string contentType { get; set; } public void Dispose() { } }
    public sealed class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { m_data = data; } }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest r) : base(false) { webRequest = r; }
        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbHEAD = "HEAD";
        readonly Dictionary<string, string> m_headers = new Dictionary<string, string>();
        Task<WebResult> m_task;
        WebResult m_result;
        volatile bool m_done;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Post(string uri, string postData) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = "application/x-www-form-urlencoded" });
        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data) { contentType = "application/x-www-form-urlencoded" });
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s);

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public bool chunkedTransfer { get; set; }
        /// <summary>
        /// redirectLimit, chunkedTransfer and useHttpContinue are stored but never passed to the
        /// request; HttpClient follows redirects by its own rules, so a limit of 0 does not stop
        /// redirects as it does in Unity.
        /// </summary>
        public int redirectLimit { get; set; } = 32;
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public void SetRequestHeader(string name, string value) => m_headers[name] = value;
        public string GetRequestHeader(string name) => m_headers.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name) => m_result != null && m_result.headers.TryGetValue(name.ToUpperInvariant(), out var v) ? v : null;
        public Dictionary<string, string> GetResponseHeaders() => m_result?.headers;

        public bool isDone => m_done;
        public bool isError => m_result?.error != null;
        public bool isNetworkError => isError;
        public bool isHttpError => m_result != null && m_result.code >= 400;
        public bool isModifiable => m_task == null;
        /// <summary>
        /// Only transport failures set error in this stub, so a 404 response leaves it null, unlike
        /// Unity, which also reports HTTP error statuses here.
        /// </summary>
        public string error => m_result?.error;
        public long responseCode => m_result?.code ?? -1;
        public ulong downloadedBytes => (ulong)(m_result?.data.Length ?? 0);
        public ulong uploadedBytes => (ulong)(uploadHandler?.data?.Length ?? 0);
        public float downloadProgress => m_done ? 1f : m_task == null ? -1f : 0f;
        public float uploadProgress => m_done ? 1f : m_task == null ? -1f : 0f;

        public AsyncOperation Send() => SendWebRequest();
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_task != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be sent again.");
            m_task = WebFetch.Run(url, method, uploadHandler?.data, uploadHandler?.contentType, m_headers, timeout);
            m_task.ContinueWith(t =>
            {
                if (m_done) return;
                m_result = t.Result;
                downloadHandler?.Deliver(m_result.data);
                m_done = true;
            });
            return new UnityWebRequestAsyncOperation(this);
        }
        /// <summary>
        /// The worker request keeps running after Abort and only its result is discarded through
        /// the m_done check, unlike Unity, which stops the transfer.
        /// </summary>
        public void Abort() { if (!m_done) { m_result = new WebResult { error = "Request aborted" }; m_done = true; } }
        public void Dispose() { if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose(); }
    }
}
