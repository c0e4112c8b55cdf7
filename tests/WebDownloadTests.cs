/*
 * Runs WebDownload against a local TestServer and checks the completion callback, the progress
 * reports and the saved bytes. It covers plain, resumed, gzip-encoded and missing files, and a
 * second download started while one is still pending.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WebDownloadTests
{
    /// <summary>
    /// 300000 bytes of i * 7 truncated to a byte, so the content is not uniform and a body cut at
    /// the wrong offset fails the compare.
    /// </summary>
    readonly byte[] data = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
    /// <summary>
    /// Sentinel that tells "no callback yet" apart from a successful callback, which stores a null
    /// error.
    /// </summary>
    string error = "not called";
    int size;
    readonly List<(int, int)> progress = new List<(int, int)>();

    bool Download(WebDownload download, string url, string path, bool resume)
    {
        // The completion callback records error and size, and progress adds each (loaded, total)
        // pair. The return value tells whether the download was accepted.
        return download.Download(url, path, (e, s) => { error = e; size = s; }, (loaded, total) => progress.Add((loaded, total)), resume);
    }

    string Run(TestServer server, string file, bool resume, string partial = null)
    {
        // Reset gives a fresh temp folder. A partial file, if any, is written through World.Write,
        // which creates the save folder.
        string path = Path.Combine(World.Reset(), "save", "file.bin");
        if (partial != null) World.Write(path, partial);
        WebDownload download = new GameObject("Download").AddComponent<WebDownload>();
        Assert.True(Download(download, server.Url + file, path, resume));
        // Waits for the completion callback, then quits the engine loop.
        World.Until(() => error != "not called");
        EngineLoop.Quit();
        return path;
    }

    [Fact]
    public void DownloadsTheFileAndReportsProgress()
    {
        using (TestServer server = new TestServer())
        {
            server.Files["/f.bin"] = data;
            string path = Run(server, "/f.bin", false);
            Assert.Null(error);
            Assert.Equal(data.Length, size);
            Assert.Equal(data, File.ReadAllBytes(path));
            Assert.NotEmpty(progress);
        }
    }

    [Fact]
    public void ResumeKeepsThePartialFileUnlessTheServerSendsItWhole()
    {
        string partial = new string('x', 4000);
        using (TestServer server = new TestServer())
        {
            server.Files["/f.bin"] = data;
            // The server holds this same array, so filling its first 4000 bytes with 'x' makes the
            // served file begin exactly with the partial file's content.
            System.Array.Fill(data, (byte)'x', 0, 4000);
            string path = Run(server, "/f.bin", true, partial);
            // The resume asks for bytes=4000-, the partial file's length. The saved file equals
            // the full data, so the rest was appended to the kept part.
            Assert.Contains("GET /f.bin bytes=4000-", server.Requests);
            Assert.Equal((null, data.Length), (error, size));
            Assert.Equal(data, File.ReadAllBytes(path));
        }
        using (TestServer server = new TestServer())
        {
            server.Files["/f.bin"] = data;
            // This server ignores Range and answers 200 with the whole body, so the 3-byte "old"
            // partial must be replaced, not extended.
            server.NoRange.Add("/f.bin");
            // Reset by hand because both runs share this test instance's fields.
            error = "not called";
            string path = Run(server, "/f.bin", true, "old");
            Assert.Equal((null, data.Length), (error, size));
            Assert.Equal(data, File.ReadAllBytes(path));
        }
    }

    [Fact]
    public void GzipBodyIsDecompressed()
    {
        using (TestServer server = new TestServer())
        {
            server.Files["/z.txt"] = data;
            // The server gzips the body with Content-Encoding gzip. Both size and the saved bytes
            // must match the uncompressed data.
            server.Gzip.Add("/z.txt");
            string path = Run(server, "/z.txt", false);
            Assert.Equal((null, data.Length), (error, size));
            Assert.Equal(data, File.ReadAllBytes(path));
        }
    }

    [Fact]
    public void MissingFileGivesAnError()
    {
        using (TestServer server = new TestServer())
        {
            Run(server, "/missing.bin", false);
            Assert.Contains("404", error);
            // A failed download reports the HTTP status in error and a size of -1.
            Assert.Equal(-1, size);
        }
    }

    [Fact]
    public void SecondDownloadIsRefusedUntilTheFirstIsReported()
    {
        using (TestServer server = new TestServer())
        {
            server.Files["/f.bin"] = data;
            string path = Path.Combine(World.Reset(), "f.bin");
            WebDownload download = new GameObject("Download").AddComponent<WebDownload>();
            Assert.True(Download(download, server.Url + "/f.bin", path, false));
            // A different WebDownload instance is also refused while the first download is
            // unreported.
            Assert.False(Download(new GameObject("Other").AddComponent<WebDownload>(), server.Url + "/f.bin", path + "2", false));
            World.Until(() => error != "not called");
            Assert.Null(error);
            error = "not called";
            // Once the first download is reported, the same instance accepts a new one.
            Assert.True(Download(download, server.Url + "/f.bin", path + "3", false));
            World.Until(() => error != "not called");
            EngineLoop.Quit();
        }
    }
}
