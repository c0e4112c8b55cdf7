/// <summary>
/// Binds DLCInfo instances to Lua through ToLua, with a no-argument New, a tostring metamethod,
/// read and write access to name, size, fileCount, finishedCount and requestQueue, and read-only
/// access to progress. Lua calls each accessor with the DLCInfo object in stack slot 1, and each
/// setter with the new value in slot 2. Each accessor casts slot 1 to DLCInfo, reads or writes one
/// member, and returns the number of values it pushed: 1 for a getter and 0 for a setter.
/// Exceptions are caught and passed with the object that was read to toluaL_exception, which raises
/// them in Lua.
/// </summary>
public class LuaFramework_DLCInfoWrap
{
	public LuaFramework_DLCInfoWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.DLCInfo), typeof(object), null);
		L.RegFunction("New", _CreateLuaFramework_DLCInfo);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("name", get_name, set_name);
		L.RegVar("size", get_size, set_size);
		L.RegVar("fileCount", get_fileCount, set_fileCount);
		L.RegVar("finishedCount", get_finishedCount, set_finishedCount);
		L.RegVar("requestQueue", get_requestQueue, set_requestQueue);
		// The null setter makes progress read-only from Lua, while the five members above accept
		// assignment.
		L.RegVar("progress", get_progress, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaFramework_DLCInfo(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments constructs an object; any argument leads to
			// luaL_throw.
			if (count == 0)
			{
				LuaFramework.DLCInfo obj = new LuaFramework.DLCInfo();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.DLCInfo.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can hand over whatever slot 1 held,
		// which is null when self is nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// A self of another type throws InvalidCastException here, while a nil self leaves obj
			// null so that the member read below throws; both end in the catch.
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			string ret = obj.name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_size(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			double ret = obj.size;
			// size is a double, so it reaches Lua as a plain number without narrowing.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index size on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_fileCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			int ret = obj.fileCount;
			// The int count is pushed as a Lua integer rather than as a general number.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fileCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_finishedCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			int ret = obj.finishedCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index finishedCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_requestQueue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			System.Collections.Generic.Queue<string> ret = obj.requestQueue;
			// The queue goes through the generic PushObject path rather than a string or number
			// push.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index requestQueue on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_progress(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			float ret = obj.progress;
			// The float is widened to double for lua_pushnumber, so a value such as 0.5 arrives
			// unchanged.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index progress on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			// Slot 1 holds self and slot 2 holds the assigned value, which matches the order Lua
			// uses for an assignment such as info.name = v.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.name = arg0;
			// A setter pushes nothing, so it returns 0 results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_size(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			// luaL_checknumber raises a Lua error when slot 2 is not a number.
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.size = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index size on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_fileCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			// The cast from double truncates toward zero, so 3.9 becomes 3 and -2.5 becomes -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.fileCount = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index fileCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_finishedCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			// finishedCount is truncated the same way, so assigning 7.99 from Lua stores 7.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.finishedCount = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index finishedCount on a nil value");
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_requestQueue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.DLCInfo obj = (LuaFramework.DLCInfo)o;
			// CheckObject requires slot 2 to hold a Queue<string> before the queue replaces the
			// one on obj.
			System.Collections.Generic.Queue<string> arg0 = (System.Collections.Generic.Queue<string>)LuaInterface.ToLua.CheckObject<System.Collections.Generic.Queue<string>>(L, 2);
			obj.requestQueue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o, "attempt to index requestQueue on a nil value");
		}
	}
}
