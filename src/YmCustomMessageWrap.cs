/*
 * Exposes YmCustomMessage to Lua scripts through the ToLua binding. Register declares the class
 * with Object as its base and maps Lua names to the static callbacks below, which Lua invokes with
 * their arguments on its stack. Each callback takes its instance from stack slot 1, converts any
 * further argument, reads or writes the C# object, pushes any result and returns how many values
 * it pushed. Every callback catches exceptions and hands them to toluaL_exception, so failures are
 * reported to Lua as errors rather than thrown through the native call.
 */
using System;
using LuaInterface;

public class YmCustomMessageWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registrations. RegFunction binds callable names, and
	/// RegVar pairs a getter with a setter so that reading or assigning a field on an instance in
	/// Lua runs those callbacks.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(YmCustomMessage), typeof(System.Object));
		L.RegFunction("Write", Write);
		L.RegFunction("getBytes", getBytes);
		L.RegFunction("Read", Read);
		L.RegFunction("New", _CreateYmCustomMessage);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("chatChannel", get_chatChannel, set_chatChannel);
		L.RegVar("accountId", get_accountId, set_accountId);
		L.RegVar("sendName", get_sendName, set_sendName);
		L.RegVar("vipLv", get_vipLv, set_vipLv);
		L.RegVar("guildName", get_guildName, set_guildName);
		L.RegVar("teamId", get_teamId, set_teamId);
		L.RegVar("errorState", get_errorState, set_errorState);
		// bw is exchanged as a pushed object, not as a number or string like the other fields.
		L.RegVar("bw", get_bw, set_bw);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateYmCustomMessage(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				YmCustomMessage obj = new YmCustomMessage();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: YmCustomMessage.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Write(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YmCustomMessage obj = (YmCustomMessage)ToLua.CheckObject<YmCustomMessage>(L, 1);
			string o = obj.Write();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getBytes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			YmCustomMessage obj = (YmCustomMessage)ToLua.CheckObject<YmCustomMessage>(L, 1);
			byte[] o = obj.getBytes();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Read(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			YmCustomMessage obj = (YmCustomMessage)ToLua.CheckObject<YmCustomMessage>(L, 1);
			string arg0 = ToLua.CheckString(L, 2);
			obj.Read(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatChannel(IntPtr L)
	{
		// Declared before the try so the catch can give toluaL_exception whatever ToObject
		// returned, together with the nil-index message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			// If slot 1 held nil, o is null and reading the field throws NullReferenceException,
			// which the catch turns into a Lua error; a value of another type fails the cast
			// instead.
			YmCustomMessage obj = (YmCustomMessage)o;
			byte ret = obj.chatChannel;
			// The byte widens to a Lua number, so Lua sees values from 0 to 255.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index chatChannel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_accountId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string ret = obj.accountId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index accountId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sendName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string ret = obj.sendName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sendName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vipLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			byte ret = obj.vipLv;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index vipLv on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_guildName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string ret = obj.guildName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index guildName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_teamId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string ret = obj.teamId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index teamId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_errorState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			bool ret = obj.errorState;
			// Pushed as a Lua boolean, so Lua gets true or false, not a number.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index errorState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bw(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			System.IO.BinaryWriter ret = obj.bw;
			// The writer is pushed as an object.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bw on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chatChannel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			// luaL_checknumber raises a Lua error for a non-number; the cast to byte truncates
			// fractions, e.g. 3.7 stores 3, and the field holds only 0 to 255.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.chatChannel = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index chatChannel on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_accountId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			// ToLua.CheckString converts slot 2 and raises an error for a value it cannot take as
			// a string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.accountId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index accountId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sendName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.sendName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index sendName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vipLv(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			// Same conversion as chatChannel: a Lua number truncated to a byte, e.g. 5.9 stores 5.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.vipLv = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index vipLv on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_guildName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.guildName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index guildName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_teamId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.teamId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index teamId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_errorState(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			// luaL_checkboolean requires slot 2 to hold a Lua boolean.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.errorState = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index errorState on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bw(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			YmCustomMessage obj = (YmCustomMessage)o;
			// CheckObject requires slot 2 to hold a BinaryWriter; that reference is then stored in
			// obj.bw.
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)ToLua.CheckObject<System.IO.BinaryWriter>(L, 2);
			obj.bw = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index bw on a nil value");
		}
	}
}
