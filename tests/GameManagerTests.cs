/*
 * Exercises the startup update flow on a simulated Windows player against a local test server. The
 * flow compares the packaged and remote version files, downloads the changed bundles listed in
 * files.txt into persistent storage, writes the new version and then starts Lua. It stops instead
 * when the installer itself is out of date. Start and Serve build each scenario, and World.Until
 * pumps frames until the asynchronous flow reaches the checked state. A last test covers log
 * rotation, the log line format and canvas scaling in Awake.
 */
using System.IO;
using System.Linq;
using System.Text;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameManagerTests
{
    /// <summary>
    /// Resets the world for Windows, writes the packaged version and an empty file list, and
    /// publishes the remote version plus a dlc.txt naming dlc.ab. It then builds the scene and adds
    /// GameManager, which starts the update.
    /// </summary>
    static Text Start(TestServer server, string localVersion, string remoteVersion)
    {
        World.Reset(RuntimePlatform.WindowsPlayer, server);
        World.Write(Application.streamingAssetsPath + "/version.txt", localVersion);
        World.Write(Application.streamingAssetsPath + "/files.txt", string.Empty);
        server.Add("/Windows/version.txt", remoteVersion);
        server.Add("/Windows/dlc.txt", "dlc.ab\n");
        Text hint = Program.Scene();
        new GameObject("GameManager").AddComponent<GameManager>();
        return hint;
    }

    /// <summary>
    /// For each name, publishes the bundle under ABWorld and adds a files.txt line of the form
    /// name|md5|length that describes it.
    /// </summary>
    static void Serve(TestServer server, params string[] names)
    {
        StringBuilder files = new StringBuilder();
        foreach (string name in names)
        {
            byte[] data = Encoding.UTF8.GetBytes("content of " + name);
            server.Files["/Windows/ABWorld/" + name] = data;
            files.AppendLine(name + "|" + World.Md5(data) + "|" + data.Length);
        }
        server.Add("/Windows/files.txt", files.ToString());
    }

    [Fact]
    public void UpdateDownloadsChangedFilesWritesVersionAndStartsLua()
    {
        using (TestServer server = new TestServer())
        {
            Serve(server, "a.ab", "sub/b.ab");
            // Only the second version field differs (1.0.1 against 1.0.2), so this is a resource
            // update, not a new package.
            Start(server, "1.0.0|1.0.1", "1.0.0|1.0.2");
            World.Until(() => LuaClient.GetMainState() != null);
            Assert.Equal(server.Files["/Windows/ABWorld/a.ab"], File.ReadAllBytes(Application.persistentDataPath + "/a.ab"));
            Assert.Equal(server.Files["/Windows/ABWorld/sub/b.ab"], File.ReadAllBytes(Application.persistentDataPath + "/sub/b.ab"));
            Assert.Equal("1.0.0|1.0.2", File.ReadAllText(Application.persistentDataPath + "/version.txt"));
            Assert.True(SocketManager.isInit);
            Assert.False(GameObject.Find("Canvas").transform.Find("Installer").gameObject.activeSelf);
        }
    }

    [Fact]
    public void UpdateSkipsDlcAndOutsideNamesAndRetriesFailures()
    {
        using (TestServer server = new TestServer())
        {
            Serve(server, "a.ab", "dlc.ab", "../evil.ab");
            // The first two requests for a.ab fail, so the third GET counted below is the
            // successful retry.
            server.FailFirst["/Windows/ABWorld/a.ab"] = 2;
            Start(server, "1.0.0|1.0.1", "1.0.0|1.0.2");
            World.Until(() => LuaClient.GetMainState() != null);
            Assert.True(File.Exists(Application.persistentDataPath + "/a.ab"));
            Assert.Equal(3, server.Requests.Count(r => r == "GET /Windows/ABWorld/a.ab"));
            // dlc.ab is listed in dlc.txt and ../evil.ab would leave the persistent folder, so
            // neither may be requested. The && binds tighter than the ||.
            Assert.DoesNotContain(server.Requests, r => r.Contains("dlc.ab") && r.Contains("ABWorld") || r.Contains("evil"));
            Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "..", "evil.ab")));
        }
    }

    [Fact]
    public void CurrentAssetsStartLuaWithoutDownloading()
    {
        using (TestServer server = new TestServer())
        {
            Serve(server, "a.ab");
            Text hint = Start(server, "1.0.0|1.0.2", "1.0.0|1.0.2");
            World.Until(() => LuaClient.GetMainState() != null);
            // Equal versions skip every ABWorld download.
            Assert.Equal("本地游戏资源已更新到最新", hint.text);
            Assert.DoesNotContain(server.Requests, r => r.Contains("ABWorld"));
        }
    }

    [Fact]
    public void NewerPackageOffAndroidAsksForTheNewPackageAndStopsThere()
    {
        using (TestServer server = new TestServer())
        {
            // The first field differs (1.0.0 against 1.0.1), so off Android the hint asks for a
            // new package. Ten more frames show that Lua still does not start.
            Text hint = Start(server, "1.0.0|1.0.1", "1.0.1|1.0.2");
            World.Until(() => hint.text == "游戏安装包过期，请下载最新的安装包");
            World.Frames(10);
            Assert.Null(LuaClient.GetMainState());
        }
    }

    [Fact]
    public void AwakeRotatesLogsWritesEachLineAndFitsTheCanvas()
    {
        World.Reset();
        string log = Application.persistentDataPath + "/log/";
        // Existing log1 to log3 are expected to shift to log2 to log4 in Awake, which frees log1
        // for this run.
        for (int i = 1; i <= 3; i++) World.Write(log + "log" + i + ".txt", "old " + i);
        Program.Scene();
        // The width is 1000 only while Awake runs, which should select width matching (0).
        // Restoring 1334 afterwards checks that the value set in Awake is kept.
        Screen.width = 1000;
        new GameObject("GameManager").AddComponent<GameManager>();
        Screen.width = 1334;
        Assert.Equal(0, GameObject.Find("Canvas").GetComponent<CanvasScaler>().matchWidthOrHeight);
        Debug.LogWarning("careful");
        Debug.LogWarning("careful");
        Debug.LogError("broken");
        Assert.Equal(new[] { "old 1", "old 2", "old 3" }, new[] { 2, 3, 4 }.Select(i => File.ReadAllText(log + "log" + i + ".txt")));
        string[] lines;
        // FileShare.ReadWrite lets the test read log1 while the game still holds it open for
        // writing.
        using (StreamReader reader = new StreamReader(new FileStream(log + "log1.txt", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) lines = reader.ReadToEnd().Split('\n');
        // Exactly one warning line may match, so the two identical warnings must produce a single
        // line.
        Assert.Single(lines, l => l.StartsWith("[Warning]") && l.TrimEnd().EndsWith(" careful"));
        int error = System.Array.FindIndex(lines, l => l.StartsWith("[Error]") && l.TrimEnd().EndsWith(" broken"));
        // The line after the error holds its stack trace, which names this test method.
        Assert.Contains("AwakeRotatesLogsWritesEachLineAndFitsTheCanvas", lines[error + 1]);
    }
}
