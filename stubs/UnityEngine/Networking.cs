// Stand-in for the game engine's web requests: real HTTP through HttpClient on a background task;
// a plain file path is read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        protected virtual byte[] GetData() { return null; }
        protected virtual string GetText() { byte[] d = GetData(); return d == null ? null : Encoding.UTF8.GetString(d); }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLengthHeader(ulong contentLength) { }
        protected virtual void CompleteContent() { }
        internal virtual byte[] Buffer { get { return new byte[64 * 1024]; } }
        internal bool Receive(byte[] data, int length) { return ReceiveData(data, length); }
        internal void ContentLength(ulong length) { ReceiveContentLengthHeader(length); }
        internal void Complete() { CompleteContent(); }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream stream = new MemoryStream();
        protected override byte[] GetData() { lock (stream) return stream.ToArray(); }
        protected override bool ReceiveData(byte[] data, int dataLength) { lock (stream) stream.Write(data, 0, dataLength); return true; }
    }

    public abstract class DownloadHandlerScript : DownloadHandler
    {
        readonly byte[] buffer;
        protected DownloadHandlerScript() { }
        protected DownloadHandlerScript(byte[] preallocatedBuffer) { buffer = preallocatedBuffer; }
        internal override byte[] Buffer { get { return buffer ?? base.Buffer; } }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest request;
        public override bool isDone { get { return request.isDone; } }
    }

    public class UnityWebRequest : IDisposable
    {
        internal static readonly HttpClient client = new HttpClient();
        long received;
        volatile bool done;

        public string url { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get { return done; } }
        public ulong downloadedBytes { get { return (ulong)System.Threading.Interlocked.Read(ref received); } }
        public string error { get; private set; }
        public bool isHttpError { get; private set; }
        public bool isNetworkError { get; private set; }

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() }; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task.Run(Run);
            return new UnityWebRequestAsyncOperation { request = this };
        }

        async Task Run()
        {
            DownloadHandler handler = downloadHandler ?? new DownloadHandlerBuffer();
            try
            {
                Uri uri;
                bool isFile = !Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.IsFile;
                if (isFile)
                {
                    string path = uri != null && uri.IsFile ? uri.LocalPath : url;
                    if (!File.Exists(path))
                    {
                        isNetworkError = true;
                        error = "Cannot connect to destination host";
                        return;
                    }
                    using (Stream s = File.OpenRead(path)) await Copy(s, s.Length, handler);
                    return;
                }
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
                using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    if ((int)response.StatusCode >= 400)
                    {
                        isHttpError = true;
                        error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    using (Stream s = await response.Content.ReadAsStreamAsync()) await Copy(s, response.Content.Headers.ContentLength ?? -1, handler);
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
            finally
            {
                done = true;
            }
        }

        /// <summary>
        /// Handler callbacks run on a thread-pool task here, whereas Unity calls a
        /// DownloadHandlerScript's callbacks on the main thread.
        /// </summary>
        async Task Copy(Stream s, long length, DownloadHandler handler)
        {
            if (length >= 0) handler.ContentLength((ulong)length);
            byte[] buffer = handler.Buffer;
            int n;
            while ((n = await s.ReadAsync(buffer, 0, buffer.Length)) > 0)
            {
                // The bool from ReceiveData is ignored, so the copy always goes on; in Unity,
                // returning false stops the download.
                handler.Receive(buffer, n);
                System.Threading.Interlocked.Add(ref received, n);
            }
            handler.Complete();
        }

        public void Dispose() { if (downloadHandler != null) downloadHandler.Dispose(); }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>Posts the form for real and is waited on as a CustomYieldInstruction.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        volatile bool done;
        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return done; } }
        public override bool keepWaiting { get { return !done; } }

        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (HttpResponseMessage response = await Networking.UnityWebRequest.client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                    {
                        text = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                finally
                {
                    done = true;
                }
            });
        }

        public void Dispose() { }
    }
}
