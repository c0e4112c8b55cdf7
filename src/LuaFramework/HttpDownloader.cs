/*
 * Downloads one file over HTTP on a thread-pool task that the constructor starts, through one
 * HttpClient shared by every instance. The first constructor streams the body in 64 KB reads into
 * a temporary file, reports progress after each read and renames the file once the body is
 * complete; the second reads the whole body as a string. Each calls its end callback once, after
 * success or after any exception, which is only logged.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace LuaFramework {
    /// <summary>
    /// Downloads url+fileName in the background as soon as it is made. The callbacks run on that
    /// background thread.
    /// </summary>
    public class HttpDownloader {
        public const string downloadingFileExt = ".downloading";

        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Writes savePath+fileName+downloadingFileExt and renames it when complete; reports
        /// progress(fraction, bytes since the last report, fileName), then end(success, fileName).
        /// </summary>
        public HttpDownloader(string url, string savePath, string fileName, Action<float, int, string> progress, Action<bool, string> end) {
            Task.Run(async () => {
                bool isSuccess = false;
                try {
                    // Plain concatenation: savePath must end with a separator, e.g. "dl/" + "a.ab"
                    // gives "dl/a.ab" and "dl/a.ab.downloading"; fileName may hold subfolders,
                    // which the next step creates.
                    string filePath = savePath + fileName;
                    string downloadingPath = filePath + downloadingFileExt;
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
                    // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                    // streamed instead of buffered in memory.
                    using (HttpResponseMessage response = await client.GetAsync(url + fileName, HttpCompletionOption.ResponseHeadersRead)) {
                        response.EnsureSuccessStatusCode();
                        long total = response.Content.Headers.ContentLength ?? -1;
                        long received = 0;
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        using (FileStream fs = new FileStream(downloadingPath, FileMode.Create, FileAccess.Write)) {
                            byte[] buffer = new byte[64 * 1024];
                            int n;
                            while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0) {
                                fs.Write(buffer, 0, n);
                                received += n;
                                if (progress != null) {
                                    // Without a Content-Length, total is -1 and the fraction stays
                                    // 0; e.g. total 200000 after 65536 bytes gives 0.32768.
                                    progress(total > 0 ? (float)received / total : 0f, n, fileName);
                                }
                            }
                        }
                    }
                    // Renaming only after the whole body is written keeps a partial file from
                    // taking the final name; true replaces any file already there.
                    File.Move(downloadingPath, filePath, true);
                    isSuccess = true;
                }
                catch (Exception e) {
                    UnityEngine.Debug.Log("HttpDownloader " + fileName + " error=" + e.Message);
                }
                end(isSuccess, fileName);
            });
        }

        /// <summary>
        /// Keeps the body as text and writes no file: end(true, fileName, text), or
        /// end(false, fileName, null) on any failure.
        /// </summary>
        public HttpDownloader(string url, string savePath, string fileName, Action<float, int, string> progress, Action<bool, string, string> end) {
            Task.Run(async () => {
                string content = null;
                try {
                    using (HttpResponseMessage response = await client.GetAsync(url + fileName)) {
                        response.EnsureSuccessStatusCode();
                        content = await response.Content.ReadAsStringAsync();
                    }
                }
                catch (Exception e) {
                    UnityEngine.Debug.Log("HttpDownloader " + fileName + " error=" + e.Message);
                }
                end(content != null, fileName, content);
            });
        }
    }
}
