/*
 * Unit checks for small helpers: the hex digests and their cache, the text-file helpers, the
 * custom chat message round trip, platform-dependent server URLs and storage paths, DLC progress,
 * and the iOS bridge when not running on iOS.
 */
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

public class BasicsTests
{
    [Fact]
    public void HelperManagerDigestsAreLowercaseHexAndCached()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HelperManager.md5hexdigest("abc"));
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", HelperManager.sha1hexdigest("abc"));
        // Seeding md5Dict shows that md5hexdigest answers from the cache before hashing, because
        // the stored string comes back unchanged.
        HelperManager.md5Dict["cached"] = "from cache";
        Assert.Equal("from cache", HelperManager.md5hexdigest("cached"));
        // 1572864 bytes is 1.5 × 1048576, formatted with two decimals.
        Assert.Equal("1.50", HelperManager.Byte2MB(1572864));
    }

    [Fact]
    public void UtilWritesAndReadsTextFiles()
    {
        string path = Path.Combine(World.Reset(), "note.txt");
        Util.str2file("hello\nworld", path);
        Assert.Equal("hello\nworld", Util.file2str(path));
        // A missing file gives null rather than an exception.
        Assert.Null(Util.file2str(path + ".missing"));
    }

    [Fact]
    public void YmCustomMessageRoundTripsAndFlagsGarbage()
    {
        YmCustomMessage message = new YmCustomMessage { chatChannel = 3, accountId = "a1", sendName = "名字", vipLv = 7, guildName = "g", teamId = "t" };
        YmCustomMessage read = new YmCustomMessage();
        read.Read(message.Write());
        // The tuple compares every field at once. vipLv is cast so that it compares with the int
        // literal.
        Assert.Equal((3, "a1", "名字", 7, "g", "t", false), (read.chatChannel, read.accountId, read.sendName, (int)read.vipLv, read.guildName, read.teamId, read.errorState));

        YmCustomMessage bad = new YmCustomMessage();
        // Garbage input sets errorState rather than throwing.
        bad.Read("AAE=");
        Assert.True(bad.errorState);
    }

    [Fact]
    public void AppConstServersFollowThePlatformAndStoragesTheEnginePaths()
    {
        World.Reset();
        // The expected URLs are built from the same CDN_URL value, so the test holds whatever it
        // is set to. An unset variable concatenates as empty.
        string cdn = System.Environment.GetEnvironmentVariable("CDN_URL");
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(cdn + "/t3/txc.bzcs.android.game", AppConst.WebServer);
        Assert.Equal(cdn + "/t3/apk", AppConst.WebServerApk);
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Equal(cdn + "/t3/txc.bzcs.android.game", AppConst.WebServer);
        // iOS shares Android's web server, but its APK path has no /t3 segment.
        Assert.Equal(cdn + "/apk", AppConst.WebServerApk);
        Application.platform = RuntimePlatform.WindowsPlayer;
        Assert.Equal(cdn + "/Windows", AppConst.WebServer);
        Assert.Equal(Application.persistentDataPath, AppConst.ExternalStorage);
        Assert.Equal(Application.streamingAssetsPath, AppConst.InternalStorage);
    }

    [Fact]
    public void DlcProgressIsTheFinishedShare()
    {
        // 3 of 12 finished gives 0.25.
        Assert.Equal(0.25f, new DLCInfo { fileCount = 12, finishedCount = 3 }.progress);
    }

    [Fact]
    public void UnityToIOSOffIOSAnswersEmptyAndLogsCalls()
    {
        World.Reset();
        string logged = null;
        // The handler keeps only the last logged text, which must be the CallStatic trace.
        Application.logMessageReceivedThreaded += (text, stack, type) => logged = text;
        Assert.Equal(string.Empty, UnityToIOS.getIDFA());
        Assert.False(UnityToIOS.isPhoneX());
        UnityToIOS.CallStatic("share", "{\"a\":1}");
        Assert.Equal("CallStatic methodName=share jsonStr={\"a\":1}", logged);
    }
}
