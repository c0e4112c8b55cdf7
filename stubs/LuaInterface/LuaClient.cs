// Replacement of the Lua runtime's client component: it makes the main Lua state, binds the game's
// wraps, puts FileUtils' search paths on package.path and runs the Main module when there is one.
using LuaInterface;
using UnityEngine;

public class LuaClient : MonoBehaviour
{
    public static LuaClient Instance { get; private set; }
    protected LuaState luaState;

    protected virtual void Awake()
    {
        Instance = this;
        luaState = new LuaState();
        LuaBinder.Bind(luaState);
        LuaFunction addPath = (LuaFunction)luaState.DoString("return function(p) package.path = package.path .. ';' .. p end", "LuaClient")[0];
        foreach (string path in FileUtils.searchPaths) addPath.Call(path.Replace("\\", "/"));
        addPath.Dispose();
        object[] found = luaState.DoString("return package.searchpath('Main', package.path) ~= nil", "LuaClient");
        if ((bool)found[0])
        {
            luaState.DoString("require 'Main'; if Main then Main() end", "LuaClient");
        }
    }

    public static LuaState GetMainState()
    {
        return Instance == null ? null : Instance.luaState;
    }

    protected virtual void OnApplicationQuit()
    {
        Close();
    }

    protected virtual void OnDestroy()
    {
        Close();
    }

    void Close()
    {
        if (luaState == null) return;
        luaState.Dispose();
        luaState = null;
        if (Instance == this) Instance = null;
    }
}
