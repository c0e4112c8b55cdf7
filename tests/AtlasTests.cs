/*
 * Checks where sprite atlases come from when the engine's atlas manager asks for one. With asset
 * bundles, a bundle downloaded during the update wins over a same-named one in streaming assets,
 * and streaming assets are the fallback. Without bundles, atlases load from Resources. An unknown
 * tag gives null in both setups.
 */
using System.Text;
using LuaFramework;
using UnityEngine;
using UnityEngine.U2D;
using Xunit;

public class AtlasTests
{
    static string Request(string tag)
    {
        // The sentinel would show if the callback never ran, and a null atlas maps to null.
        string name = "not called";
        SpriteAtlasManager.RequestAtlas(tag, atlas => name = atlas == null ? null : atlas.name);
        return name;
    }

    [Fact]
    public void AtlasesComeFromDownloadedBundlesThenStreamingAssets()
    {
        using (TestServer server = new TestServer())
        {
            World.Reset(RuntimePlatform.WindowsPlayer, server);
            // The stored and streaming copies of spriteatlas_ui.ab carry different names, so
            // getting UI proves the downloaded copy is preferred.
            byte[] bundle = Encoding.UTF8.GetBytes("UI\n");
            server.Files["/Windows/ABWorld/spriteatlas_ui.ab"] = bundle;
            server.Add("/Windows/files.txt", "spriteatlas_ui.ab|" + World.Md5(bundle) + "|3\n");
            server.Add("/Windows/version.txt", "1.0.0|1.0.2");
            server.Add("/Windows/dlc.txt", string.Empty);
            World.Write(Application.streamingAssetsPath + "/version.txt", "1.0.0|1.0.1");
            World.Write(Application.streamingAssetsPath + "/files.txt", string.Empty);
            World.Write(Application.streamingAssetsPath + "/spriteatlas_ui.ab", "Other\n");
            World.Write(Application.streamingAssetsPath + "/spriteatlas_hud.ab", "HUD\n");
            Program.Scene();
            new GameObject("GameManager").AddComponent<GameManager>();
            World.Until(() => LuaClient.GetMainState() != null);

            Assert.Equal("UI", Request("UI"));
            Assert.Equal("HUD", Request("HUD"));
            Assert.Null(Request("Map"));
        }
    }

    [Fact]
    public void WithoutAssetBundlesAtlasesComeFromResources()
    {
        string dir = World.Reset();
        // Points dataPath at the temp directory so that the Resources folder written below sits
        // under it.
        Application.dataPath = dir;
        World.Write(dir + "/Resources/SpriteAtlas/Hero/Hero.spriteatlas", "placeholder");
        Program.Scene();
        new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Equal("Hero", Request("Hero"));
        Assert.Null(Request("Map"));
    }
}
