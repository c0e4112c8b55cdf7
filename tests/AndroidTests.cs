/*
 * Drives the game's startup on a simulated Android device against a local test server and checks
 * how a newer installer package is handled. When the first version field on the server is newer,
 * the package is downloaded to persistent storage and handed to the system installer through
 * recorded Java calls, and Lua is not started. The file-URI test calls the install helper
 * directly, with no server.
 */
using System.IO;
using System.Linq;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AndroidTests
{
    /// <summary>
    /// Builds the Android scenario. The packaged version is 1.0.0|1.0.1 and the server's is
    /// 1.0.1|1.0.2, so the first field differs. SDK_INT is set through the Java class to choose the
    /// install path. The recorded Java calls are cleared so the assertions see only this run. The
    /// returned hint is the text the tests poll.
    /// </summary>
    static Text StartOnAndroid(TestServer server, int sdk)
    {
        World.Reset(RuntimePlatform.Android, server);
        Application.identifier = "com.example.game";
        new AndroidJavaClass("android.os.Build$VERSION").SetStatic("SDK_INT", sdk);
        AndroidJavaObject.calls.Clear();
        World.Write(Application.streamingAssetsPath + "/version.txt", "1.0.0|1.0.1");
        World.Write(Application.streamingAssetsPath + "/files.txt", string.Empty);
        server.Add("/t3/txc.bzcs.android.game/version.txt", "1.0.1|1.0.2");
        server.Add("/t3/txc.bzcs.android.game/dlc.txt", string.Empty);
        Text hint = Program.Scene();
        new GameObject("GameManager").AddComponent<GameManager>();
        return hint;
    }

    [Fact]
    public void NewerPackageIsDownloadedAndHandedToTheInstaller()
    {
        using (TestServer server = new TestServer())
        {
            // 200000 bytes of a repeating 0..255 pattern, so a truncated or reordered download
            // fails the byte comparison.
            byte[] apk = Enumerable.Range(0, 200000).Select(i => (byte)i).ToArray();
            server.Files["/t3/apk/com.example.game_1.0.1.apk"] = apk;
            Text hint = StartOnAndroid(server, 28);
            World.Until(() => hint.text == "安装APK包完成");
            string path = Application.persistentDataPath + "/com.example.game_1.0.1.apk";
            Assert.Equal(apk, File.ReadAllBytes(path));
            // With SDK 28 the file must be wrapped by the support FileProvider rather than given
            // as a plain file URI.
            Assert.Contains(AndroidJavaObject.calls, c => c.Contains(".setDataAndType(android.support.v4.content.FileProvider.getUriForFile(") && c.Contains("java.io.File(" + path + ")"));
            Assert.Contains(AndroidJavaObject.calls, c => c.StartsWith("com.unity3d.player.UnityPlayer.currentActivity.startActivity("));
            Assert.Null(LuaClient.GetMainState());
        }
    }

    [Fact]
    public void OlderAndroidInstallsFromTheFileUri()
    {
        World.Reset();
        Program.Scene();
        new GameObject("GameManager").AddComponent<GameManager>();
        new AndroidJavaClass("android.os.Build$VERSION").SetStatic("SDK_INT", 19);
        AndroidJavaObject.calls.Clear();
        // With SDK 19 the intent is expected to use Uri.fromFile and name the package installer
        // class directly.
        Assert.True(Util.installAPK("/data/game.apk"));
        Assert.Contains(AndroidJavaObject.calls, c => c.Contains(".setDataAndType(android.net.Uri.fromFile(java.io.File(/data/game.apk))"));
        Assert.Contains(AndroidJavaObject.calls, c => c.Contains(".setClassName(com.android.packageinstaller"));
        Assert.Contains(AndroidJavaObject.calls, c => c.StartsWith("com.unity3d.player.UnityPlayer.currentActivity.startActivity("));
    }

    [Fact]
    public void MissingPackageOnTheServerIsReported()
    {
        using (TestServer server = new TestServer())
        {
            Text hint = StartOnAndroid(server, 28);
            // No APK is registered on the server, so the download fails, the hint names the file,
            // and the installer must not be launched.
            World.Until(() => hint.text == "APK包更新 com.example.game_1.0.1.apk 失败");
            Assert.DoesNotContain(AndroidJavaObject.calls, c => c.Contains("startActivity"));
        }
    }
}
