/*
 * Drives YmChat over IMAPI and checks the order of its callbacks, recorded as strings in seen,
 * plus the data handed to beginSendAudioCb. Chat() gives each test a fresh world with IMAPI's
 * audio folder inside it. It also logs out the shared IMAPI instance, wires every callback and
 * initializes with a key.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using YIMEngine;

public class YmChatTests
{
    readonly List<string> seen = new List<string>();
    YmStartSendData sent;

    YmChat Chat()
    {
        IMAPI.audioFolder = Path.Combine(World.Reset(), "audio");
        IMAPI.Instance().Logout();
        YmChat chat = new GameObject("Chat").AddComponent<YmChat>();
        chat.loginCb = (code, id) => seen.Add("login " + code + " " + id);
        chat.logoutCb = () => seen.Add("logout");
        chat.enterRoomCb = (code, room) => seen.Add("room " + code + " " + room);
        chat.readySendAudioCb = (code, id) => seen.Add("ready " + code + " " + id);
        chat.beginSendAudioCb = data => sent = data;
        chat.sendAudioStatusCb = (code, id) => seen.Add("status " + code + " " + id);
        chat.recvMsgCb = (id, text, param, duration) => seen.Add("recv " + id + " " + param);
        chat.downAudioCb = (code, id, path) => seen.Add("download " + code + " " + id + " " + Path.GetFileName(path));
        chat.playAudioComplete = () => seen.Add("played");
        chat.YmInit("app key", "secret");
        return chat;
    }

    [Fact]
    public void VoiceMessageIsSentReceivedAndDownloaded()
    {
        YmChat chat = Chat();
        chat.YmLoginChat("alice", "pw");
        chat.YmEnterRoom("room1");
        chat.YmReadySendAudioMsg("room1", (int)ChatType.RoomChat);
        // By now seen holds the login, room and ready lines. The third word of the ready line is
        // the request id used for the rest of the test.
        string ready = seen[2];
        ulong id = ulong.Parse(ready.Split(' ')[2]);
        Assert.Equal(0, chat.YmBeginSendAudioMsg("{\"to\":\"room1\"}"));
        Assert.Equal((id, 0), (sent.requestID, sent.errorcode));
        // The id from the ready callback carries through to the send data, whose audio file was
        // written.
        Assert.True(File.Exists(sent.strAudioPath));
        string saved = Path.Combine(IMAPI.audioFolder, "saved.wav");
        Assert.Equal(0, chat.YmDownloadAudioFile(id, saved));
        // Downloading by that id returns the sent recording byte for byte.
        Assert.Equal(File.ReadAllBytes(sent.strAudioPath), File.ReadAllBytes(saved));
        chat.YmStartPlayAudio(saved);
        chat.YmStopPlayAudio();
        chat.YmSetVolume(0.5f);
        chat.YmLogout();
        // Status and receive are reported before the download, the played callback still arrives
        // although stop follows play, and the recv entry carries the JSON given to
        // YmBeginSendAudioMsg.
        Assert.Equal(new[] { "login 0 alice", "room 0 room1", "ready 0 " + id, "status 0 " + id, "recv " + id + " {\"to\":\"room1\"}", "download 0 " + id + " saved.wav", "played", "logout" }, seen);
    }

    [Fact]
    public void RefusedAndSecondLoginsAreReported()
    {
        YmChat chat = Chat();
        // A null app key leaves the engine uninitialized, so the first login reports
        // EngineNotInit. After a proper init, a repeated login is reported as success again.
        chat.YmInit(null, "secret");
        chat.YmLoginChat("alice", "pw");
        chat.YmInit("app key", "secret");
        chat.YmLoginChat("alice", "pw");
        chat.YmLoginChat("alice", "pw");
        Assert.Equal(new[] { "login " + (int)ErrorCode.EngineNotInit + " alice", "login 0 alice", "login 0 alice" }, seen);
    }

    [Fact]
    public void LoggedOutUnknownAndCancelledSendsFail()
    {
        YmChat chat = Chat();
        chat.YmReadySendAudioMsg("bob", (int)ChatType.PrivateChat);
        // Before login, the ready call is refused with NotLogin and request id 0.
        Assert.Equal("ready " + (int)ErrorCode.NotLogin + " 0", seen[0]);

        chat.YmLoginChat("alice", "pw");
        Assert.NotEqual(0, chat.YmDownloadAudioFile(987654, Path.Combine(IMAPI.audioFolder, "x.wav")));
        chat.YmReadySendAudioMsg("bob", (int)ChatType.PrivateChat);
        chat.YmCancleAudioMessage();
        Assert.NotEqual(0, chat.YmBeginSendAudioMsg("{}"));
        Assert.Null(sent);
        // Only the first ready, the login and the second ready were reported. The failed download
        // and the cancelled send make no callback, and beginSendAudioCb never ran.
        Assert.Equal(3, seen.Count);
    }
}
