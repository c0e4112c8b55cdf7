/*
 * Shared support for the tests, in two parts. World resets global game and Application state
 * between tests, runs engine frames and waits for conditions. TestServer is an HttpListener on a
 * free loopback port: its Files, FailFirst, Gzip and NoRange settings shape the answers, and
 * Requests and Posts record what came in. Because World works on static state, the assembly
 * attribute below makes xUnit run tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LuaFramework;
using LuaInterface;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine stand-in's one world, reset for each test, and the scene the game looks up.</summary>
public static class World
{
    /// <summary>
    /// Walks up from the test binary's folder until it finds one holding src/Game.csproj. The
    /// trailing slash is trimmed so that GetDirectoryName moves up a level instead of only dropping
    /// the slash.
    /// </summary>
    public static string Root
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "src", "Game.csproj"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>Quits the last world and sets fresh paths: persistent and streaming folders under a new temp folder.</summary>
    public static string Reset(RuntimePlatform platform = RuntimePlatform.LinuxEditor, TestServer server = null)
    {
        EngineLoop.Quit();
        Thread.Sleep(30);
        // The N format gives 32 hex digits without dashes, so each world gets its own folder and
        // no files carry over.
        string dir = Path.Combine(Path.GetTempPath(), "gametest", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "persistent"));
        Directory.CreateDirectory(Path.Combine(dir, "streaming"));
        Application.persistentDataPath = Path.Combine(dir, "persistent");
        Application.streamingAssetsPath = Path.Combine(dir, "streaming");
        // dataPath points into the source tree, unlike the two temp folders.
        Application.dataPath = Path.Combine(Root, "src");
        Application.platform = platform;
        Input.mousePosition = Vector3.zero;
        // These game-level collections are static and would otherwise keep entries from the
        // previous test.
        GameManager.packageHash.Clear();
        GameManager.webserverHash.Clear();
        GameManager.downloadHash.Clear();
        FileUtils.searchPaths.Clear();
        // Without a server, both variables still hold a loopback URL. The log URL ends in
        // /carpLog/, the path MainTests expects in the POST.
        string url = server == null ? "http://127.0.0.1:9" : server.Url;
        Environment.SetEnvironmentVariable("CDN_URL", url);
        Environment.SetEnvironmentVariable("LOG_URL", url + "/carpLog/");
        return dir;
    }

    /// <summary>A main Lua state started by LuaClient, as the game starts it.</summary>
    public static LuaState Lua()
    {
        new GameObject("Lua").AddComponent<LuaClient>();
        return LuaClient.GetMainState();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineLoop.Frame();
    }

    public static void Until(Func<bool> condition, double seconds = 20)
    {
        // RunUntil gets the limit in seconds, and a false result fails the test with the message
        // "timed out".
        Xunit.Assert.True(EngineLoop.RunUntil(condition, seconds), "timed out");
    }

    public static string Write(string path, string text)
    {
        // Creates any missing parent folders first. Returning the path lets callers keep it, as
        // MainTests does for its decoy.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    public static string Md5(byte[] data)
    {
        // Lowercase hex, two digits per byte, 32 characters in all.
        return string.Concat(System.Security.Cryptography.MD5.HashData(data).Select(b => b.ToString("x2")));
    }
}

/// <summary>A local HTTP server on 127.0.0.1: files by path, HEAD, ranges, gzip, failing first answers and form posts.</summary>
public sealed class TestServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly string Url;
    public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
    /// <summary>
    /// Maps a path to the number of requests still due to fail. Each non-POST request for that path
    /// answers 500 and counts down until zero.
    /// </summary>
    public readonly Dictionary<string, int> FailFirst = new Dictionary<string, int>();
    public readonly HashSet<string> Gzip = new HashSet<string>();
    public readonly HashSet<string> NoRange = new HashSet<string>();
    /// <summary>
    /// Each entry is the method and path, plus the Range header when one is honoured.
    /// </summary>
    public readonly List<string> Requests = new List<string>();
    public readonly List<Dictionary<string, string>> Posts = new List<Dictionary<string, string>>();

    public TestServer()
    {
        // Binding port 0 lets the OS pick a free port. The probe is then stopped and the port
        // handed to the listener.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port;
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        // A background thread, so a server left running does not keep the test process alive.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Add(string path, string text) { Files[path] = Encoding.UTF8.GetBytes(text); }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                // GetContext throws once Dispose stops the listener, which ends the thread.
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Exceptions while answering are swallowed so one bad request does not stop the
                // loop. The response is closed either way, with whatever status was set.
                Answer(context.Request, context.Response);
            }
            catch (Exception)
            {
            }
            context.Response.Close();
        }
    }

    void Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        string path = request.Url.AbsolutePath;
        // For NoRange paths the header is ignored entirely: it is neither logged nor applied, so
        // the full body goes out with 200.
        string range = NoRange.Contains(path) ? null : request.Headers["Range"];
        lock (this) Requests.Add(request.HttpMethod + " " + path + (range == null ? string.Empty : " " + range));
        if (request.HttpMethod == "POST")
        {
            string body = new StreamReader(request.InputStream).ReadToEnd();
            // Parses a form body of name=value pairs joined by &, with both sides URL-decoded.
            // POST handling ends here with the default status.
            Dictionary<string, string> form = body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
            lock (this) Posts.Add(form);
            return;
        }
        lock (this)
        {
            int fails;
            // Checked before the file lookup, so even a missing path fails with 500 first.
            if (FailFirst.TryGetValue(path, out fails) && fails > 0)
            {
                FailFirst[path] = fails - 1;
                response.StatusCode = 500;
                return;
            }
        }
        byte[] data;
        if (!Files.TryGetValue(path, out data))
        {
            response.StatusCode = 404;
            return;
        }
        if (range != null)
        {
            // Only the open-ended form bytes=N- is parsed. For example, bytes=4000- gives from =
            // 4000, and the body skips that many bytes.
            int from = int.Parse(range.Substring("bytes=".Length).TrimEnd('-'));
            data = data.Skip(from).ToArray();
            response.StatusCode = 206;
        }
        if (Gzip.Contains(path))
        {
            MemoryStream ms = new MemoryStream();
            // Compression happens after the range cut. No length is set for the gzip stream, so
            // the body goes chunked.
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress)) gz.Write(data, 0, data.Length);
            data = ms.ToArray();
            response.AddHeader("Content-Encoding", "gzip");
            response.SendChunked = true;
        }
        else
        {
            response.ContentLength64 = data.Length;
        }
        // HEAD gets the status and Content-Length but no body.
        if (request.HttpMethod != "HEAD") response.OutputStream.Write(data, 0, data.Length);
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
