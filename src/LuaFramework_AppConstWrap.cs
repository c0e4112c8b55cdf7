/// <summary>
/// Exposes AppConst to Lua through ToLua by building a class table in Register that holds a
/// no-argument constructor, a tostring metamethod, one constant and five string properties. The
/// properties have getters but null setters, so Lua can read them and cannot assign them. Every
/// callback returns the number of values it left on the Lua stack and turns any C# exception into a
/// Lua error.
/// </summary>
public class LuaFramework_AppConstWrap
{
	public LuaFramework_AppConstWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// Every registration up to EndClass goes into the class table opened here, so the two
		// calls must bracket them.
		L.BeginClass(typeof(LuaFramework.AppConst), typeof(object), null);
		L.RegFunction("New", _CreateLuaFramework_AppConst);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Registered as a plain number at load time, read from the C# constant.
		L.RegConstant("GameFrameRate", LuaFramework.AppConst.GameFrameRate);
		// Unlike the constant above, each of these getters reads the static value again on every
		// access from Lua.
		L.RegVar("ExtName", get_ExtName, null);
		L.RegVar("WebServer", get_WebServer, null);
		L.RegVar("WebServerApk", get_WebServerApk, null);
		L.RegVar("ExternalStorage", get_ExternalStorage, null);
		L.RegVar("InternalStorage", get_InternalStorage, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaFramework_AppConst(System.IntPtr L)
	{
		try
		{
			// The argument count decides the path: only a bare New() builds an instance, while
			// New(x) with any argument takes the error branch.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaFramework.AppConst obj = new LuaFramework.AppConst();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, is the call's result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.AppConst.New");
			}
		}
		catch (System.Exception e)
		{
			// The exception is converted into a Lua error rather than being allowed to unwind
			// through the native caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExtName(System.IntPtr L)
	{
		try
		{
			// Each getter pushes exactly one string and reports 1; the other four getters repeat
			// this pattern.
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.ExtName);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WebServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.WebServer);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_WebServerApk(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.WebServerApk);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExternalStorage(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.ExternalStorage);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_InternalStorage(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.InternalStorage);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
