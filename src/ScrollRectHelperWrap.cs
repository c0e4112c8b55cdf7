/*
 * Exposes ScrollRectHelper to Lua through ToLua bindings. Register builds the Lua class table: it
 * binds the drag callbacks, the page-change listener method, equality and string conversion, and
 * getter/setter pairs for _scrollrect, totalPage and currentPage. Each callback reads its
 * arguments from the Lua stack and calls the matching helper member. It returns how many values it
 * pushed back to Lua. Any exception is turned into a Lua error by toluaL_exception.
 */
using System;
using LuaInterface;

public class ScrollRectHelperWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, so each one
	/// attaches to the ScrollRectHelper table rather than some other class.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ScrollRectHelper), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnBeginDrag", ScrollRectHelperWrap.OnBeginDrag);
		L.RegFunction("OnEndDrag", ScrollRectHelperWrap.OnEndDrag);
		L.RegFunction("AddOnPageChangeLuaListener", ScrollRectHelperWrap.AddOnPageChangeLuaListener);
		// Lua's == operator on two wrapped objects is routed to op_Equality through the __eq
		// metamethod.
		L.RegFunction("__eq", ScrollRectHelperWrap.op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("_scrollrect", ScrollRectHelperWrap.get__scrollrect, ScrollRectHelperWrap.set__scrollrect);
		L.RegVar("totalPage", ScrollRectHelperWrap.get_totalPage, ScrollRectHelperWrap.set_totalPage);
		L.RegVar("currentPage", ScrollRectHelperWrap.get_currentPage, ScrollRectHelperWrap.set_currentPage);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBeginDrag(IntPtr L)
	{
		int result;
		try
		{
			// The call expects exactly two arguments: the helper instance in slot 1 and a
			// PointerEventData in slot 2. It returns 0 because nothing is pushed back.
			ToLua.CheckArgsCount(L, 2);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)ToLua.CheckObject<ScrollRectHelper>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			scrollRectHelper.OnBeginDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error, and toluaL_exception supplies the value this
			// function returns.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEndDrag(IntPtr L)
	{
		int result;
		try
		{
			// This mirrors OnBeginDrag, with the same two-slot argument layout and zero return
			// values.
			ToLua.CheckArgsCount(L, 2);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)ToLua.CheckObject<ScrollRectHelper>(L, 1);
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject<UnityEngine.EventSystems.PointerEventData>(L, 2);
			scrollRectHelper.OnEndDrag(eventData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddOnPageChangeLuaListener(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)ToLua.CheckObject<ScrollRectHelper>(L, 1);
			// Slot 2 must hold a Lua function. The wrapped LuaFunction reference is handed to the
			// helper, which keeps it as a page-change listener.
			LuaFunction luaFunction = ToLua.CheckLuaFunction(L, 2);
			scrollRectHelper.AddOnPageChangeLuaListener(luaFunction);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here. The casts throw if either operand is not a
			// UnityEngine.Object, and that exception becomes a Lua error. Comparing as
			// UnityEngine.Object uses Unity's overloaded ==, so a destroyed object compares equal
			// to null.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = obj == obj2;
			LuaDLL.lua_pushboolean(L, b);
			// One boolean was pushed, so the function reports one return value.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__scrollrect(IntPtr L)
	{
		// o is declared before try so that the catch block can pass whatever was read from slot 1
		// to toluaL_exception, together with the nil-index message.
		object o = null;
		int result;
		try
		{
			// Getters do not check the argument count. Slot 1 must be the instance, and a wrong
			// type makes the cast throw.
			o = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)o;
			UnityEngine.UI.ScrollRect scrollRect = scrollRectHelper._scrollrect;
			ToLua.Push(L, scrollRect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index _scrollrect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_totalPage(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)o;
			int i = scrollRectHelper.totalPage;
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index totalPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currentPage(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)o;
			int i = scrollRectHelper.currentPage;
			LuaDLL.lua_pushinteger(L, i);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index currentPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__scrollrect(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)obj;
			// The new value in slot 2 must be a ScrollRect, and CheckObject raises an error
			// otherwise.
			UnityEngine.UI.ScrollRect scrollRect = (UnityEngine.UI.ScrollRect)ToLua.CheckObject<UnityEngine.UI.ScrollRect>(L, 2);
			scrollRectHelper._scrollrect = scrollRect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index _scrollrect on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_totalPage(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)o;
			// luaL_checknumber returns a double, and the int cast truncates toward zero. For
			// example, 2.7 becomes 2 and -1.5 becomes -1.
			int totalPage = (int)LuaDLL.luaL_checknumber(L, 2);
			scrollRectHelper.totalPage = totalPage;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index totalPage on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currentPage(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollRectHelper scrollRectHelper = (ScrollRectHelper)o;
			// The same truncation applies here, so a currentPage of 3.9 is stored as 3.
			int currentPage = (int)LuaDLL.luaL_checknumber(L, 2);
			scrollRectHelper.currentPage = currentPage;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, o, "attempt to index currentPage on a nil value");
		}
		return result;
	}
}
