/*
 * Runs the game as a console program in the engine's place. Main walks up from the build folder to
 * the one holding src/Game.csproj, empties a per-mode output folder, fills Application's paths,
 * identifier and platform and a few Android statics, then builds the scene with Scene and Child
 * and adds GameManager or, for the argument "main", the global Main component. EngineLoop.RunUntil
 * then drives frames and prints the installer's hint, progress and version texts each time they
 * change, until Lua is up or the hint shows one of the texts it checks. The exit code is 0 only
 * when that wait returned true.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part and no more: sets the application paths and platform, builds the scene
/// objects the game looks up, starts GameManager (or Main with the argument "main"), runs frames
/// and prints what the installer shows.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        // With no argument the mode is "game"; "android" changes only the platform, and "main"
        // swaps GameManager for Main.
        string mode = args.Length > 0 ? args[0] : "game";
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "src", "Game.csproj"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        string data = Path.Combine(root, "example", "data");
        string persistent = Path.Combine(root, "example", "out", mode);
        // Each run of a mode starts from an empty folder, so nothing written by an earlier run is
        // read back.
        if (Directory.Exists(persistent)) Directory.Delete(persistent, true);
        Directory.CreateDirectory(persistent);

        Application.dataPath = Path.Combine(root, "src");
        Application.streamingAssetsPath = Path.Combine(data, "StreamingAssets");
        Application.persistentDataPath = persistent;
        Application.identifier = "com.example.game";
        Application.platform = mode == "android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
        new AndroidJavaClass("android.os.Build$VERSION").SetStatic("SDK_INT", 28);
        AndroidJavaClass intent = new AndroidJavaClass("android.content.Intent");
        intent.SetStatic("ACTION_VIEW", "android.intent.action.VIEW");
        intent.SetStatic("FLAG_ACTIVITY_NEW_TASK", 0x10000000);
        intent.SetStatic("FLAG_GRANT_READ_URI_PERMISSION", 0x1);

        // Scene must run before the Find calls and before the game component is added, since it
        // creates the objects they look up.
        Text hint = Scene();
        Text percent = GameObject.Find("Canvas/Installer/progress/Text").GetComponent<Text>();
        Text version = GameObject.Find("Canvas/Installer/version").GetComponent<Text>();

        GameObject scene = new GameObject(mode == "main" ? "Main" : "GameManager");
        if (mode == "main") scene.AddComponent<global::Main>();
        else scene.AddComponent<GameManager>();

        string shown = null;
        bool up = EngineLoop.RunUntil(() =>
        {
            string now = string.Format("hint: {0} | progress: {1} {2}", hint.text, percent.text, version.text);
            if (now != shown) Console.WriteLine(shown = now);
            return LuaClient.GetMainState() != null || hint.text.StartsWith("安装APK包") || hint.text.Contains("失败") || hint.text.Contains("过期");
        }, 60);
        Console.WriteLine(string.Format("hint: {0} | progress: {1} {2}", hint.text, percent.text, version.text));

        if (mode == "main" && up)
        {
            // Only when Lua came up: sends the scene object an onExternalInterface message naming
            // the onHello callback and logs an error, then runs the loop once more with a
            // condition that never holds, so both are handled before quitting.
            scene.SendMessage("onExternalInterface", "{\"callback\":\"onHello\"}");
            Debug.LogError("example error log, posted to LOG_URL");
            EngineLoop.RunUntil(() => false, 1);
        }
        Console.WriteLine("Lua running: " + (LuaClient.GetMainState() != null));
        if (mode != "main") Console.WriteLine("log file: " + Path.Combine(persistent, "log", "log1.txt"));
        EngineLoop.Quit();
        return up ? 0 : 1;
    }

    /// <summary>The objects the game looks up: a main camera, Canvas with the Installer, and EventSystem; returns the hint text.</summary>
    public static Text Scene()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<GraphicRaycaster>();
        GameObject installer = Child(canvas, "Installer");
        GameObject progress = Child(installer, "progress");
        Child(progress, "Image").AddComponent<Image>();
        Child(progress, "Text").AddComponent<Text>();
        Child(installer, "version").AddComponent<Text>();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        return Child(installer, "hint").AddComponent<Text>();
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }
}
