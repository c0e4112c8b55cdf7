/*
 * Starts the app: it hooks error reporting, adds Lua search paths when a carp marker exists in
 * StreamingAssets, creates a log view that survives scene loads, attaches LuaClient and
 * initializes SocketManager. SocketManager is then updated each FixedUpdate and torn down on
 * destroy or quit. Errors and exceptions are posted, together with the host's IPv4 address, to the
 * URL in the LOG_URL environment variable or a fixed default.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.IO;

public class Main : MonoBehaviour
{
    void Start()
    {
        Application.logMessageReceived += onLog;
        if (FileUtils.fileExists(Application.streamingAssetsPath + "/carp"))
        {
            FileUtils.AddSearchPath(Application.streamingAssetsPath + "/Lua/?.lua"); //Add Search Path for lua
            FileUtils.AddSearchPath(Application.streamingAssetsPath + "/ToLua/Lua/?.lua"); //Add Search Path for lua
        }

        GameObject logView = Instantiate(Resources.Load<GameObject>("UI/Prefab/Common/LogView"));
        DontDestroyOnLoad(logView);

        gameObject.AddComponent<LuaClient>();

        SocketManager.init();
    }

    void FixedUpdate()
    {
        SocketManager.update();
    }

    private void onExternalInterface(string jsonStr)
    {
        // Passes the JSON string unchanged to the global Lua function onExternalInterface.
        LuaClient.GetMainState().GetFunction("onExternalInterface", true).Call(jsonStr);
    }

    void OnDestroy()
    {
        SocketManager.destroy();
    }

    void OnApplicationQuit()
    {
        // Runs the socket teardown at quit as well as on destroy.
        OnDestroy();

        Resources.UnloadUnusedAssets();
        Application.Unload();

        GC.Collect();
        GC.Collect();
    }

    private void onLog(string condition, string stackTrace, LogType type)
    {
        // Only errors and exceptions are reported; warnings, asserts and plain logs are dropped.
        if (type != LogType.Exception && type != LogType.Error)
        {
            return;
        }

        WWWForm wForm = new WWWForm();

        String name = Dns.GetHostName();
        IPHostEntry ipHostEntry = Dns.GetHostByName(name);
        String ip = string.Empty;
        // Takes the first IPv4 address and skips IPv6 entries; a placeholder is sent when none is
        // found.
        for (int i = 0; i < ipHostEntry.AddressList.Length; ++i)
         {
             if (ipHostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
             {
                 ip = ipHostEntry.AddressList[i].ToString();
                 break;
             }
         }
         if (ip == string.Empty)
         {
            ip = "not find ip";
         }
        wForm.AddField("ip", ip);
        wForm.AddField("log", condition);
        wForm.AddField("stackTrace", stackTrace);

        // The LOG_URL environment variable, when set, overrides the default endpoint.
        StartCoroutine(sendPost(Environment.GetEnvironmentVariable("LOG_URL") ?? "http://203.0.113.32/carpLog/", wForm));
    }

    IEnumerator sendPost(string _url, WWWForm _wForm)
    {
        WWW postData = new WWW(_url, _wForm);
        yield return postData;
        // Disposed once the request finishes, whether or not it succeeded.
        postData.Dispose();
    }
}
