using LuaInterface;

/// <summary>
/// Registers every wrap class with the Lua state, so game scripts reach the bound C# classes.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        ETCBaseWrap.Register(L);
        LuaFramework_AppConstWrap.Register(L);
        LuaFramework_DLCInfoWrap.Register(L);
        ScrollRectHelperWrap.Register(L);
        UnityEngine_GUIStyleWrap.Register(L);
        UnityEngine_UI_InputField_SubmitEventWrap.Register(L);
        YmCustomMessageWrap.Register(L);
        YmStartSendDataWrap.Register(L);
    }
}
