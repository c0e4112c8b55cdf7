/*
 * Downloads one URL to a file on a background thread and reports the result on Unity's main
 * thread. Download stores the job in static fields and sets state to 1. A worker running onRun
 * polls that state, gets the size from GetLength with a HEAD request, then streams the GET body
 * into the file through writeStream, optionally resuming from the existing file length. The worker
 * writes state, loadedSize and error, and Update reads them each frame. Update calls the progress
 * callback while loading and the completion callback when done, then resets state to 0 so a new
 * Download is accepted.
 */
using UnityEngine;
using System;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Threading;

public class WebDownload : MonoBehaviour
{
    /// <summary>
    /// Completion handler: gets null and the byte count on success, or an error text and -1 on
    /// failure.
    /// </summary>
    private Action<String, int> callback;
    private Action<int, int> progressCallback;

    /// <summary>
    /// Job parameters are static, so all WebDownload components and the single worker thread share
    /// them. The worker reads them once Download sets state to 1.
    /// </summary>
    private static string _savePath;
    private static string _webPath;
    private static bool _resumeBroken;

    private static string _userAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64; rv:5.0) Gecko/20100101 Firefox/5.0";
    private static string _accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
    private static string _acceptLanguage = "en-us,en;q=0.5";
    private static string _acceptCharset = "ISO-8859-1,utf-8;q=0.7,*;q=0.7";
    private static string _acceptEncoding = "gzip";
    private const int bufferSize = 1024;
    /// <summary>
    /// Shared read buffer for writeStream; its size sets how often progress advances and the file
    /// is flushed.
    /// </summary>
    private static byte[] buffer = new byte[bufferSize];

    private static string error;
    /// <summary>
    /// Download and the worker set this, and Update sets it back to 0 after delivering a result.
    /// </summary>
    private static int state; //0:wait 1:loading 3:complete ok 4:error
    /// <summary>
    /// loadedSize counts the bytes in the file so far, including any resumed part. totalSize is the
    /// HEAD Content-Length, or -1 when the server sends none. fileSize is the final count checked
    /// against totalSize.
    /// </summary>
    private static int loadedSize;
    private static int fileSize;
    private static int totalSize;
    private static Thread thread = null;
    /// <summary>
    /// Returns false while a job runs or while Update has not yet taken its result. A worker is
    /// started only if none exists; an existing worker picks up the new job through its 10 ms
    /// polling loop.
    /// </summary>
    public bool Download(string webPath, string savePath, Action<String, int> complete, Action<int, int> progress, bool resumeBroken)
    {
        if (state > 0)
        {
            Debug.LogError("[WebDownload loading ERROR:] WebDownload loading");
            return false;
        }

        callback = complete;
        progressCallback = progress;

        _savePath = savePath;
        _webPath = webPath;
        _resumeBroken = resumeBroken;
        state = 1;

        if (thread == null)
        {
            thread = new Thread(onRun);
            thread.Start();
        }
        return true;
    }

    static void onRun()
    {
        while (true)
        {
            // OnDestroy clears this field to stop the loop, and a later Download that starts a new
            // worker stops this one. The check only runs between jobs, so a download in progress
            // still finishes first.
            if (thread != Thread.CurrentThread)
                break;
            // Jobs run one at a time, and only when state is 1.
            Thread.Sleep(10);

            if (state == 1)
            {
                try
                {
                    String path = Path.GetDirectoryName(_savePath);
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    ServicePointManager.Expect100Continue = false;
                    fileSize = 0;
                    // The size comes from a separate HEAD request made before the GET; if it
                    // fails, the outer catch sets state 4.
                    totalSize = (int)GetLength(_webPath);
                    HttpWebRequest request = createHttpWebRequest(_webPath);

                    bool isFileExist = File.Exists(_savePath);
                    bool resumeBroken = _resumeBroken && isFileExist;
                    // With resume on and the file present, the existing bytes are kept; otherwise
                    // the file is created or truncated.
                    using (FileStream fileStream = resumeBroken ? File.OpenWrite(_savePath) : new FileStream(_savePath, FileMode.Create, FileAccess.Write))
                    {
                        int seekPos = 0;
                        if (resumeBroken)
                        {
                            // Example: a 500-byte partial file gives seekPos 500, the write
                            // position moves past those bytes, and the request asks for bytes from
                            // 500 onward.
                            seekPos = (int)fileStream.Length;

                            if (seekPos > 0)
                            {
                                fileStream.Seek(seekPos, SeekOrigin.Current);
                                request.AddRange(seekPos);
                            }
                        }

                        // A file already as long as the HEAD size counts as finished without a
                        // GET. Without resume, seekPos is 0, so a reported size of 0 also
                        // completes at once.
                        if (seekPos == totalSize)
                        {
                            error = null;
                            state = 3; //ok;
                            fileSize = totalSize;
                        }
                        else
                        {
                            HttpWebResponse response = null;
                            bool retry = false;
                            try
                            {
                                response = (HttpWebResponse)request.GetResponse();
                            }
                            catch (Exception e)
                            {
                                // The retry request has no Range header, so a retried download
                                // always starts from byte 0. An exception here goes to the outer
                                // catch.
                                retry = true;
                                request = createHttpWebRequest(_webPath);
                                response = (HttpWebResponse)request.GetResponse();
                                Debug.Log("[WebDownload] Error retry error:" + e.ToString());
                            }

                            // A 200 reply (not 206 Partial Content), or a retry, means the body
                            // holds the whole file, so resumed bytes are discarded and counting
                            // restarts at 0.
                            if (response.StatusCode == HttpStatusCode.OK || retry)
                            {
                                if (resumeBroken)
                                {
                                    seekPos = 0;
                                    fileStream.Seek(seekPos, SeekOrigin.Begin);
                                    fileStream.SetLength(0);
                                }
                            }

                            using (Stream stream = response.GetResponseStream())
                            {
                                // The request advertises gzip, so the body is decoded by its
                                // Content-Encoding, and the file stores the decoded bytes.
                                string responseEncoding = response.ContentEncoding;
                                if (responseEncoding.StartsWith("gzip"))
                                {
                                    using (var decompressed = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(stream))
                                    {
                                        fileSize = writeStream(fileStream, decompressed, seekPos);
                                    }
                                }
                                else if (responseEncoding.StartsWith("deflate"))
                                {
                                    using (var decompressed = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(stream))
                                    {
                                        fileSize = writeStream(fileStream, decompressed, seekPos);
                                    }
                                }
                                else
                                {
                                    fileSize = writeStream(fileStream, stream, seekPos);
                                }
                            }

                            // A total of -1 skips this check. Example: resuming at 500 and reading
                            // 1500 more bytes gives fileSize 2000, which matches a total of 2000.
                            if (totalSize != -1 && totalSize != fileSize)
                            {
                                error = string.Format("total size error: fileSize:{0} totalSize:{1}", fileSize, totalSize);
                                state = 4;
                            }
                            else
                            {
                                error = null;
                                state = 3; //complete;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e.ToString();
                    state = 4; //error;
                }
            }
        }
    }

    /// <summary>
    /// Accepts the server certificate only when there are no SSL policy errors.
    /// </summary>
    private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, SslPolicyErrors errors)
    {
        return errors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Builds a GET request with browser-like headers. For https it sets the process-wide
    /// certificate callback and uses HTTP 1.0.
    /// </summary>
    static HttpWebRequest createHttpWebRequest(string url)
    {
        HttpWebRequest request;

        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;
        }
        else
        {
            request = WebRequest.Create(url) as HttpWebRequest;
        }

        request.UseDefaultCredentials = true;
        request.Accept = _accept;
        request.KeepAlive = true;
        request.UserAgent = _userAgent;
        request.Headers.Add("Accept-Language", _acceptLanguage);
        request.Headers.Add("Accept-Encoding", _acceptEncoding);
        request.Headers.Add("Accept-Charset", _acceptCharset);

        return request;
    }

    /// <summary>
    /// Copies the stream to the file in buffer-sized chunks, flushing after each, and returns
    /// startPos plus the bytes read. It updates loadedSize as it goes so Update can report
    /// progress.
    /// </summary>
    static int writeStream(FileStream fileStream, Stream stream, int startPos)
    {
        int loaded = startPos;
        loadedSize = loaded;

        int size = stream.Read(buffer, 0, buffer.Length);

        while (size > 0)
        {
            loaded += size;
            loadedSize = loaded;
            fileStream.Write(buffer, 0, size);
            fileStream.Flush();

            size = stream.Read(buffer, 0, buffer.Length);
        }

        return loaded;
    }

    /// <summary>
    /// Returns the Content-Length of a HEAD response, which is -1 when the header is absent.
    /// </summary>
    static long GetLength(string url)
    {
        HttpWebRequest request;

        if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ProtocolVersion = HttpVersion.Version10;
        }
        else
        {
            request = WebRequest.Create(url) as HttpWebRequest;
        }

        request.Method = "HEAD";

        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        {
            return response.ContentLength;
        }
    }

    /// <summary>
    /// Runs on the main thread each frame, so callbacks never run on the worker. If no error text
    /// was recorded, it passes "error".
    /// </summary>
    void Update()
    {
        if (state == 3)
        {
            state = 0;
            if (callback != null)
                callback(null, fileSize);
        }
        else if (state == 4)
        {
            state = 0;
            if (callback != null)
                callback(error == null ? "error" : error, -1);
        }
        else if (state == 1)
        {
            if (progressCallback != null)
                progressCallback(loadedSize, totalSize);
        }
    }

    void OnDestroy()
    {
        // Clearing the shared thread field makes the worker's loop exit at its next check. It does
        // not stop a download already running.
        thread = null;
    }

    void OnApplicationQuit()
    {
        OnDestroy();
    }
}
