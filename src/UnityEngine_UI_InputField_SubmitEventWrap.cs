/// <summary>
/// Exposes InputField.SubmitEvent to a ToLua state: Register declares it with
/// UnityEvent&lt;string&gt; as its Lua base and adds New and __tostring, and New builds an event
/// only when Lua passes no arguments.
/// </summary>
public class UnityEngine_UI_InputField_SubmitEventWrap
{
	public UnityEngine_UI_InputField_SubmitEventWrap() { }

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.UI.InputField.SubmitEvent), typeof(UnityEngine.Events.UnityEvent<System.String>), null);

		L.RegFunction("New", _CreateUnityEngine_UI_InputField_SubmitEvent);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUnityEngine_UI_InputField_SubmitEvent(System.IntPtr L)
	{
		try
		{
			// Counts the Lua arguments on the stack, so SubmitEvent.New() gives 0 and New(x) gives
			// 1, which takes the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UnityEngine.UI.InputField.SubmitEvent obj = new UnityEngine.UI.InputField.SubmitEvent();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua one result, the pushed event, is on the stack.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnityEngine.UI.InputField.SubmitEvent.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
