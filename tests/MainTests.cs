/*
 * Starts the game's Main component over a generated Main.lua and checks the results from the Lua
 * side and the scene. It checks which sources ran depending on the carp file, which objects and
 * socket state came up, and which log messages reached the test server as posts.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

public class MainTests
{
    /// <summary>
    /// Writes the optional carp marker and a Main.lua whose Main runs the given snippet, then runs
    /// three frames. The default snippet copies LuaFramework.AppConst.ExtName into the global
    /// started, so the caller can read it back.
    /// </summary>
    static LuaState StartMain(bool carp, string main = "started = LuaFramework.AppConst.ExtName")
    {
        if (carp) World.Write(Application.streamingAssetsPath + "/carp", string.Empty);
        World.Write(Application.streamingAssetsPath + "/Lua/Main.lua", "function Main() " + main + " end");
        new GameObject("Main").AddComponent<Main>();
        World.Frames(3);
        return LuaClient.GetMainState();
    }

    [Fact]
    public void MainRunsTheLuaSourcesOfStreamingAssetsWhenCarpExists()
    {
        World.Reset();
        // A Main.lua in the working folder, which Lua's default package.path searches, is not the game's.
        string decoy = World.Write(Path.GetFullPath("Main.lua"), "function Main() started = 'working folder' end");
        try
        {
            LuaState l = StartMain(true);
            Assert.Equal(".ab", l.DoString("return started")[0]);
            Assert.NotNull(GameObject.Find("LogView(Clone)"));
            Assert.True(SocketManager.isInit && SocketManager.updateCount >= 2);
            EngineLoop.Quit();
            Assert.False(SocketManager.isInit);

            World.Reset();
            // Without carp, started stays nil, so neither the streaming Main.lua nor the decoy
            // ran.
            Assert.Null(StartMain(false).DoString("return started")[0]);
        }
        finally
        {
            // Deleted even when an assert fails, because the decoy sits in the working folder
            // rather than the per-test temp folder.
            File.Delete(decoy);
        }
    }

    [Fact]
    public void ErrorLogsArePostedAndWarningsAreNot()
    {
        using (TestServer server = new TestServer())
        {
            World.Reset(RuntimePlatform.LinuxEditor, server);
            StartMain(true, "error('Main failed')");
            Debug.LogWarning("just a warning");
            Debug.LogError("something broke");
            // Waits for two posts, then gives a stray third post, such as one for the warning,
            // further frames and time to arrive before the count of exactly two is checked.
            World.Until(() => server.Posts.Count > 1);
            World.Frames(5);
            Thread.Sleep(200);
            Assert.Equal(2, server.Posts.Count);
            // A Lua error carries the chunk name and line as a prefix, so the posted log names
            // Main.lua:1.
            Assert.Contains(server.Posts, p => p["log"].Contains("Main.lua:1: Main failed"));
            Dictionary<string, string> post = server.Posts.Find(p => p["log"] == "something broke");
            Assert.False(string.IsNullOrEmpty(post["ip"]));
            Assert.Contains("ErrorLogsArePostedAndWarningsAreNot", post["stackTrace"]);
            Assert.Contains("POST /carpLog/", server.Requests);
        }
    }
}
