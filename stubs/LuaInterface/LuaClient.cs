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
        LuaFunction start = (LuaFunction)luaState.DoString(@"return function(paths)
            package.path = paths .. ';' .. package.path
            if package.searchpath('Main', paths) then
                require 'Main'
                Main()
            end
        end", "LuaClient")[0];
        start.Call(string.Join(";", FileUtils.searchPaths).Replace("\\", "/"));
        start.Dispose();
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
