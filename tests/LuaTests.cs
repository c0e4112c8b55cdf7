/*
 * Runs Lua against the bound classes. It checks reading and writing their fields, properties and
 * methods, the error messages for bad calls, the stack use of setTable and setUV, and the
 * forwarding of messages from Main and GameManager into the main Lua state.
 */
using System.Collections.Generic;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    [Fact]
    public void ScriptsUseEveryBoundClass()
    {
        World.Reset();
        LuaState l = World.Lua();
        // One chunk returns 22 values so each binding's result can be checked by index. c.New()
        // shows that AppConst can be constructed from Lua.
        object[] r = l.DoString(@"
            local c = LuaFramework.AppConst
            local info = LuaFramework.DLCInfo.New()
            info.name = 'pack'; info.size = 2.5; info.fileCount = 12; info.finishedCount = 3
            local m = YmCustomMessage.New()
            m.chatChannel = 2; m.accountId = 'id'; m.sendName = '玩家'; m.vipLv = 9; m.guildName = 'g'; m.teamId = 't'
            local copy = YmCustomMessage.New()
            copy:Read(m:Write())
            local d = YmStartSendData.New()
            d.requestID = 0x7FFFFFFFFFFFFFF0; d.duration = 4; d.strAudioPath = 'p'
            return c.New(), c.GameFrameRate, c.ExtName, c.WebServer, c.WebServerApk, c.ExternalStorage, c.InternalStorage,
                info, info.name, info.size, info.progress, info.requestQueue,
                copy.accountId, copy.vipLv, #m:getBytes(), m.bw, copy.sendName,
                d.requestID, math.type(d.requestID), d.duration, UnityEngine.UI.InputField.SubmitEvent.New(), 'fps ' .. c.GameFrameRate");
        Assert.IsType<AppConst>(r[0]);
        // Lua integers come back as long, so GameFrameRate is 30L. r[1..7] takes indices 1 to 6.
        Assert.Equal(new object[] { 30L, ".ab", AppConst.WebServer, AppConst.WebServerApk, Application.persistentDataPath, Application.streamingAssetsPath }, r[1..7]);
        DLCInfo info = Assert.IsType<DLCInfo>(r[7]);
        Assert.Equal(new object[] { "pack", 2.5, 0.25 }, r[8..11]);
        Assert.Same(info.requestQueue, r[11]);
        // vipLv 9 comes back as 9L, and the bytes of the written message are 16 long.
        Assert.Equal(new object[] { "id", 9L, 16L }, r[12..15]);
        Assert.IsType<System.IO.BinaryWriter>(r[15]);
        // 0x7FFFFFFFFFFFFFF0 fits a signed 64-bit integer, and math.type reports integer, so the
        // value crosses unchanged instead of becoming a float.
        Assert.Equal(new object[] { "玩家", 0x7FFFFFFFFFFFFFF0L, "integer", 4L }, r[16..20]);
        Assert.IsType<UnityEngine.UI.InputField.SubmitEvent>(r[20]);
        Assert.Equal("fps 30", r[21]);
    }

    [Fact]
    public void WrapErrorsBecomeLuaErrorsAndTheStateGoesOn()
    {
        World.Reset();
        LuaState l = World.Lua();
        l.DoString("m = YmCustomMessage.New(); info = LuaFramework.DLCInfo.New(); style = UnityEngine.GUIStyle.New()");
        // Each key is a bad use of a binding, and each value is part of the LuaException message
        // expected for it.
        Dictionary<string, string> cases = new Dictionary<string, string>
        {
            { "LuaFramework.AppConst.New(1)", "invalid arguments to ctor method: LuaFramework.AppConst.New" },
            { "m.Write()", "no overload for method takes '0' arguments" },
            { "m:Read({})", "bad argument #2 (string expected, got table)" },
            { "info.fileCount = 'x'", "bad argument #2 (number expected, got string)" },
            { "return YmCustomMessage.accountId", "attempt to index accountId on a nil value" },
            { "info.progress = 1", "field or property progress is read-only" },
            { "style.alignment = 1", "bad argument #2 (TextAnchor expected, got number)" },
            { "return info.missing", "field or property missing does not exist" },
        };
        foreach (KeyValuePair<string, string> c in cases)
        {
            LuaException e = Assert.Throws<LuaException>(() => l.DoString(c.Key));
            Assert.Contains(c.Value, e.Message);
        }
        // After eight errors the same state still runs code: 1 of 2 finished gives 0.5.
        Assert.Equal(0.5, l.DoString("info.fileCount = 2; info.finishedCount = 1; return info.progress")[0]);
    }

    [Fact]
    public void SetTableAndSetUVUseTheLuaStack()
    {
        World.Reset();
        LuaState l = World.Lua();
        LuaTable table = (LuaTable)l.DoString("return {}")[0];
        // setTable must leave the Lua stack at its starting height.
        int top = l.LuaGetTop();
        CommonInterface.setTable(table, new byte[] { 5, 6, 7 }, 2);
        Assert.Equal(top, l.LuaGetTop());
        // A count of 2 copies only the first two bytes, into the 1-based indices 1 and 2, so index
        // 3 stays nil.
        Assert.Equal(new object[] { 5L, 6L, null }, new[] { table[1], table[2], table[3] });

        LuaTable uv = (LuaTable)l.DoString("return {{x=0,y=0.5},{x=1,y=0},{x=1,y=1},{x=0.25,y=1}}")[0];
        Mesh mesh = new Mesh();
        // setUV runs with the table on top of the stack, and the test removes it afterwards. The
        // four x,y entries become four mesh UVs in order.
        l.Push(uv);
        CommonInterface.setUV(mesh, uv);
        l.LuaPop(1);
        Assert.Equal(new[] { new Vector2(0, 0.5f), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0.25f, 1) }, mesh.uv);
    }

    [Fact]
    public void MainPassesNativeMessagesToLua()
    {
        World.Reset();
        GameObject main = new GameObject("Main");
        main.AddComponent<Main>();
        // One frame lets Main create the main Lua state.
        World.Frames(1);
        LuaState l = LuaClient.GetMainState();
        l.DoString("function onExternalInterface(json) received = json end");
        main.SendMessage("onExternalInterface", "{\"callback\":\"main\"}");
        Assert.Equal("{\"callback\":\"main\"}", l.DoString("return received")[0]);
    }

    [Fact]
    public void GameManagerPassesMessagesEscapeAndLoadedAssetsToLua()
    {
        World.Reset();
        Program.Scene();
        GameObject game = new GameObject("GameManager");
        game.AddComponent<GameManager>();
        World.Until(() => LuaClient.GetMainState() != null);
        LuaState l = LuaClient.GetMainState();
        l.DoString("received = {} function onExternalInterface(json) received[#received + 1] = json end");
        game.SendMessage("onExternalInterface", "{\"callback\":\"pay\"}");
        // Escape should reach Lua after one frame as an onApplicationQuit callback, and nothing
        // else may arrive.
        Input.PressKey(KeyCode.Escape);
        World.Frames(1);
        Assert.Equal(new object[] { "{\"callback\":\"pay\"}", "{\"callback\":\"onApplicationQuit\"}", null }, l.DoString("return received[1], received[2], received[3]"));

        // Loads asynchronously and calls the Lua function with the asset. The two frames let the
        // load finish.
        GameManager.instance.ResourcesLoadAsync("UI/Prefab/Common/LogView", typeof(GameObject), (LuaFunction)l.DoString("return function(a) loaded = a end")[0]);
        World.Frames(2);
        Assert.Equal("LogView", ((GameObject)l.DoString("return loaded")[0]).name);
    }
}
