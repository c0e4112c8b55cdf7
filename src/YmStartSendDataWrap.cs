/*
 * Exposes YmStartSendData to Lua with the same ToLua pattern. Register binds a no-argument New, a
 * __tostring and five fields, each field backed by a getter and a setter callback. Every callback
 * takes the instance from stack slot 1, converts values between Lua and C# types, and reports any
 * exception as a Lua error through toluaL_exception. No methods are bound, so Lua code only
 * creates instances and reads or assigns these fields.
 */
using System;
using LuaInterface;

public class YmStartSendDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YmStartSendData), typeof(System.Object));
		L.RegFunction("New", _CreateYmStartSendData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("requestID", get_requestID, set_requestID);
		L.RegVar("errorcode", get_errorcode, set_errorcode);
		L.RegVar("strText", get_strText, set_strText);
		L.RegVar("strAudioPath", get_strAudioPath, set_strAudioPath);
		L.RegVar("duration", get_duration, set_duration);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYmStartSendData(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				YmStartSendData obj = new YmStartSendData();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YmStartSendData.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_requestID(IntPtr L)
	{
		// Kept outside the try so the catch can pass the value from slot 1 to toluaL_exception
		// along with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// A nil in slot 1 leaves obj null, so the field read throws and the catch reports it.
			YmStartSendData obj = (YmStartSendData)o;
			ulong ret = obj.requestID;
			// requestID is a ulong, so it is pushed with tolua_pushuint64 rather than as a Lua
			// number, because a double cannot hold every 64-bit value exactly once it is above
			// 2^53.
			LuaDLL.tolua_pushuint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index requestID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_errorcode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			int ret = obj.errorcode;
			// The int is pushed as a Lua integer, so no fractional part appears in Lua.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index errorcode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_strText(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			string ret = obj.strText;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index strText on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_strAudioPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			string ret = obj.strAudioPath;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index strAudioPath on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			int ret = obj.duration;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_requestID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			// tolua_checkuint64 reads the value back in the 64-bit form that get_requestID pushes,
			// keeping large IDs exact on the round trip.
			ulong arg0 = (ulong)LuaDLL.tolua_checkuint64(L, 2);
			obj.requestID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index requestID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_errorcode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			// luaL_checknumber returns a double and raises a Lua error for a non-number; the int
			// cast drops the fraction, e.g. 2.9 stores 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.errorcode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index errorcode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_strText(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			// ToLua.CheckString raises an error when slot 2 cannot be taken as a string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.strText = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index strText on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_strAudioPath(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.strAudioPath = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index strAudioPath on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_duration(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmStartSendData obj = (YmStartSendData)o;
			// Same conversion as errorcode: a Lua number truncated to int, e.g. 12.5 stores 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.duration = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index duration on a nil value");
		}
	}
}
