using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

public class MainTests
{
    static LuaState StartMain(bool carp)
    {
        if (carp) World.Write(Application.streamingAssetsPath + "/carp", string.Empty);
        World.Write(Application.streamingAssetsPath + "/Lua/Main.lua", "function Main() started = LuaFramework.AppConst.ExtName end");
        new GameObject("Main").AddComponent<Main>();
        World.Frames(3);
        return LuaClient.GetMainState();
    }

    [Fact]
    public void MainRunsTheLuaSourcesOfStreamingAssetsWhenCarpExists()
    {
        World.Reset();
        LuaState l = StartMain(true);
        Assert.Equal(".ab", l.DoString("return started")[0]);
        Assert.NotNull(GameObject.Find("LogView(Clone)"));
        Assert.True(SocketManager.isInit && SocketManager.updateCount >= 2);
        EngineLoop.Quit();
        Assert.False(SocketManager.isInit);

        World.Reset();
        Assert.Null(StartMain(false).DoString("return started")[0]);
    }

    [Fact]
    public void ErrorLogsArePostedAndWarningsAreNot()
    {
        using (TestServer server = new TestServer())
        {
            World.Reset(RuntimePlatform.LinuxEditor, server);
            StartMain(true);
            Debug.LogWarning("just a warning");
            Debug.LogError("something broke");
            World.Until(() => server.Posts.Count > 0);
            World.Frames(5);
            Thread.Sleep(200);
            Assert.Single(server.Posts);
            Assert.Equal("something broke", server.Posts[0]["log"]);
            Assert.False(string.IsNullOrEmpty(server.Posts[0]["ip"]));
            Assert.Contains("ErrorLogsArePostedAndWarningsAreNot", server.Posts[0]["stackTrace"]);
            Assert.Contains("POST /carpLog/", server.Requests);
        }
    }
}
