/*
 * Exposes UnityEngine.GUIStyle to Lua scripts through the tolua binding layer. Register fills a
 * Lua class table that maps method and property names to the static callbacks below, and Lua calls
 * one of those callbacks whenever a script uses that name. Each callback receives the raw Lua
 * state and reads its arguments from numbered stack slots, with slot 1 holding the style instance
 * for instance members. It then calls the matching GUIStyle member, pushes any results, and
 * returns how many values it pushed. Each callback also catches exceptions and turns them into Lua
 * errors through toluaL_exception, and none of them can be reached until Register has run on that
 * Lua state.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holder for static binding callbacks only; no callback reads or writes instance state, so the
/// empty public constructor below is never needed for the bindings to work.
/// </summary>
public class UnityEngine_GUIStyleWrap
{
	public UnityEngine_GUIStyleWrap()
	{
	}

	/// <summary>
	/// Builds the Lua-side class for GUIStyle on the given state; it must run once per LuaState
	/// before any script constructs or indexes a GUIStyle, because the callbacks are reachable only
	/// through the table filled here.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class table with System.Object as the base type; every RegFunction and RegVar
		// call until EndClass lands in this table, so this call must come first.
		L.BeginClass(typeof(UnityEngine.GUIStyle), typeof(System.Object));
		L.RegFunction("Draw", UnityEngine_GUIStyleWrap.Draw);
		L.RegFunction("DrawCursor", UnityEngine_GUIStyleWrap.DrawCursor);
		L.RegFunction("DrawWithTextSelection", UnityEngine_GUIStyleWrap.DrawWithTextSelection);
		L.RegFunction("GetCursorPixelPosition", UnityEngine_GUIStyleWrap.GetCursorPixelPosition);
		L.RegFunction("GetCursorStringIndex", UnityEngine_GUIStyleWrap.GetCursorStringIndex);
		L.RegFunction("CalcSize", UnityEngine_GUIStyleWrap.CalcSize);
		L.RegFunction("CalcScreenSize", UnityEngine_GUIStyleWrap.CalcScreenSize);
		L.RegFunction("CalcHeight", UnityEngine_GUIStyleWrap.CalcHeight);
		L.RegFunction("CalcMinMaxWidth", UnityEngine_GUIStyleWrap.CalcMinMaxWidth);
		// The Lua name ToString maps to the wrapper that returns the style's own ToString text;
		// the __tostring entry below covers implicit conversion such as Lua's tostring().
		L.RegFunction("ToString", UnityEngine_GUIStyleWrap.ToString);
		// Lua scripts construct styles through New, which dispatches on argument count in
		// _CreateUnityEngine_GUIStyle.
		L.RegFunction("New", UnityEngine_GUIStyleWrap._CreateUnityEngine_GUIStyle);
		// The __tostring metamethod is served by the shared ToLua.op_ToString helper rather than
		// by a callback in this class.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback under one property name, so reading
		// style.name in Lua calls get_name and assigning to it calls set_name.
		L.RegVar("name", UnityEngine_GUIStyleWrap.get_name, UnityEngine_GUIStyleWrap.set_name);
		L.RegVar("imagePosition", UnityEngine_GUIStyleWrap.get_imagePosition, UnityEngine_GUIStyleWrap.set_imagePosition);
		L.RegVar("alignment", UnityEngine_GUIStyleWrap.get_alignment, UnityEngine_GUIStyleWrap.set_alignment);
		L.RegVar("wordWrap", UnityEngine_GUIStyleWrap.get_wordWrap, UnityEngine_GUIStyleWrap.set_wordWrap);
		L.RegVar("clipping", UnityEngine_GUIStyleWrap.get_clipping, UnityEngine_GUIStyleWrap.set_clipping);
		L.RegVar("contentOffset", UnityEngine_GUIStyleWrap.get_contentOffset, UnityEngine_GUIStyleWrap.set_contentOffset);
		L.RegVar("fixedWidth", UnityEngine_GUIStyleWrap.get_fixedWidth, UnityEngine_GUIStyleWrap.set_fixedWidth);
		L.RegVar("fixedHeight", UnityEngine_GUIStyleWrap.get_fixedHeight, UnityEngine_GUIStyleWrap.set_fixedHeight);
		L.RegVar("stretchWidth", UnityEngine_GUIStyleWrap.get_stretchWidth, UnityEngine_GUIStyleWrap.set_stretchWidth);
		L.RegVar("stretchHeight", UnityEngine_GUIStyleWrap.get_stretchHeight, UnityEngine_GUIStyleWrap.set_stretchHeight);
		L.RegVar("fontSize", UnityEngine_GUIStyleWrap.get_fontSize, UnityEngine_GUIStyleWrap.set_fontSize);
		L.RegVar("fontStyle", UnityEngine_GUIStyleWrap.get_fontStyle, UnityEngine_GUIStyleWrap.set_fontStyle);
		L.RegVar("richText", UnityEngine_GUIStyleWrap.get_richText, UnityEngine_GUIStyleWrap.set_richText);
		L.RegVar("normal", UnityEngine_GUIStyleWrap.get_normal, UnityEngine_GUIStyleWrap.set_normal);
		L.RegVar("hover", UnityEngine_GUIStyleWrap.get_hover, UnityEngine_GUIStyleWrap.set_hover);
		L.RegVar("active", UnityEngine_GUIStyleWrap.get_active, UnityEngine_GUIStyleWrap.set_active);
		L.RegVar("onNormal", UnityEngine_GUIStyleWrap.get_onNormal, UnityEngine_GUIStyleWrap.set_onNormal);
		L.RegVar("onHover", UnityEngine_GUIStyleWrap.get_onHover, UnityEngine_GUIStyleWrap.set_onHover);
		L.RegVar("onActive", UnityEngine_GUIStyleWrap.get_onActive, UnityEngine_GUIStyleWrap.set_onActive);
		L.RegVar("focused", UnityEngine_GUIStyleWrap.get_focused, UnityEngine_GUIStyleWrap.set_focused);
		L.RegVar("onFocused", UnityEngine_GUIStyleWrap.get_onFocused, UnityEngine_GUIStyleWrap.set_onFocused);
		L.RegVar("border", UnityEngine_GUIStyleWrap.get_border, UnityEngine_GUIStyleWrap.set_border);
		L.RegVar("margin", UnityEngine_GUIStyleWrap.get_margin, UnityEngine_GUIStyleWrap.set_margin);
		L.RegVar("padding", UnityEngine_GUIStyleWrap.get_padding, UnityEngine_GUIStyleWrap.set_padding);
		L.RegVar("overflow", UnityEngine_GUIStyleWrap.get_overflow, UnityEngine_GUIStyleWrap.set_overflow);
		L.RegVar("font", UnityEngine_GUIStyleWrap.get_font, UnityEngine_GUIStyleWrap.set_font);
		// A null setter leaves lineHeight read-only from Lua; only the getter is registered.
		L.RegVar("lineHeight", UnityEngine_GUIStyleWrap.get_lineHeight, null);
		// none is registered like an instance property but its getter ignores the stack and
		// returns the static GUIStyle.none; it is also read-only.
		L.RegVar("none", UnityEngine_GUIStyleWrap.get_none, null);
		// isHeightDependantOnWidth is read-only as well, since no setter is passed.
		L.RegVar("isHeightDependantOnWidth", UnityEngine_GUIStyleWrap.get_isHeightDependantOnWidth, null);
		// Closes the class table; registrations after this point would no longer belong to
		// GUIStyle.
		L.EndClass();
	}

	/// <summary>
	/// Constructor callback behind GUIStyle.New; the MonoPInvokeCallback attribute marks it as a
	/// callback that native Lua code can call back into under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUnityEngine_GUIStyle(IntPtr L)
	{
		int result;
		try
		{
			// The number of values on the Lua stack is the argument count, and it alone picks the
			// overload: zero builds a default style, and one copies an existing style.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				// New() with no arguments: a fresh default style is pushed and the callback
				// reports one return value.
				UnityEngine.GUIStyle gUIStyle = new UnityEngine.GUIStyle();
				ToLua.PushSealed<UnityEngine.GUIStyle>(L, gUIStyle);
				result = 1;
			}
			else if (count == 1)
			{
				// New(other): slot 1 must hold a GUIStyle, or CheckObject raises an error; the
				// copy constructor then builds an independent style from it.
				UnityEngine.GUIStyle source = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				UnityEngine.GUIStyle gUIStyle2 = new UnityEngine.GUIStyle(source);
				ToLua.PushSealed<UnityEngine.GUIStyle>(L, gUIStyle2);
				result = 1;
			}
			else
			{
				// Two or more arguments match no constructor, so a Lua error is raised with this
				// message instead of guessing.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnityEngine.GUIStyle.New");
			}
		}
		catch (Exception e)
		{
			// Converts any managed exception, including the ones thrown by the argument checks,
			// into a Lua error rather than letting it unwind through native code.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Draw callback with six overloads: counts 4, 5 and 6 are told apart by the argument count
	/// alone, while the three overloads with seven arguments are told apart by the type of slot 3.
	/// Every overload draws and returns zero values to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Draw(IntPtr L)
	{
		int result;
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Four arguments: style, Rect, GUIContent and control id. The Rect is read through
			// StackTraits<Rect>.Check, which raises an error if slot 2 is not a Rect.
			if (count == 4)
			{
				UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position = StackTraits<Rect>.Check.Invoke(L, 2);
				UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
				// Lua numbers arrive as doubles, and the C# cast to int truncates toward zero, so
				// a control id of 3.9 becomes 3 and -2.5 becomes -2.
				int controlID = (int)LuaDLL.luaL_checknumber(L, 4);
				gUIStyle.Draw(position, content, controlID);
				result = 0;
			}
			else if (count == 5)
			{
				// Five arguments: the same as the four-argument form plus a boolean on flag in
				// slot 5, which luaL_checkboolean requires to be a real boolean.
				UnityEngine.GUIStyle gUIStyle2 = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position2 = StackTraits<Rect>.Check.Invoke(L, 2);
				UnityEngine.GUIContent content2 = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
				int controlID2 = (int)LuaDLL.luaL_checknumber(L, 4);
				bool on = LuaDLL.luaL_checkboolean(L, 5);
				gUIStyle2.Draw(position2, content2, controlID2, on);
				result = 0;
			}
			else if (count == 6)
			{
				// Six arguments: the style is drawn with four state booleans (hover, active, on
				// and keyboard focus) and no content, so slots 3 to 6 must all be booleans.
				UnityEngine.GUIStyle gUIStyle3 = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position3 = StackTraits<Rect>.Check.Invoke(L, 2);
				bool isHover = LuaDLL.luaL_checkboolean(L, 3);
				bool isActive = LuaDLL.luaL_checkboolean(L, 4);
				bool on2 = LuaDLL.luaL_checkboolean(L, 5);
				bool hasKeyboardFocus = LuaDLL.luaL_checkboolean(L, 6);
				gUIStyle3.Draw(position3, isHover, isActive, on2, hasKeyboardFocus);
				result = 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes<string, bool, bool, bool, bool>(L, 3))
			{
				// Seven arguments with a string in slot 3: CheckTypes already confirmed that slots
				// 3 to 7 are a string followed by four booleans, so the reads below use the
				// unchecked ToString and lua_toboolean. For example, Draw(style, rect, "Hi", true,
				// false, false, false) takes this branch.
				UnityEngine.GUIStyle gUIStyle4 = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position4 = StackTraits<Rect>.Check.Invoke(L, 2);
				string text = ToLua.ToString(L, 3);
				// lua_toboolean follows Lua truthiness, but because the type check passed, each of
				// these slots is known to hold an actual boolean.
				bool isHover2 = LuaDLL.lua_toboolean(L, 4);
				bool isActive2 = LuaDLL.lua_toboolean(L, 5);
				bool on3 = LuaDLL.lua_toboolean(L, 6);
				bool hasKeyboardFocus2 = LuaDLL.lua_toboolean(L, 7);
				gUIStyle4.Draw(position4, text, isHover2, isActive2, on3, hasKeyboardFocus2);
				result = 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes<Texture, bool, bool, bool, bool>(L, 3))
			{
				// Seven arguments with a Texture in slot 3: this is tested only after the string
				// test fails, so the order of the three seven-argument checks decides which
				// overload a value that would satisfy more than one test gets.
				UnityEngine.GUIStyle gUIStyle5 = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position5 = StackTraits<Rect>.Check.Invoke(L, 2);
				// ToObject does no type check of its own here; the Texture cast relies on the
				// CheckTypes test that selected this branch.
				Texture texture = (Texture)ToLua.ToObject(L, 3);
				bool isHover3 = LuaDLL.lua_toboolean(L, 4);
				bool isActive3 = LuaDLL.lua_toboolean(L, 5);
				bool on4 = LuaDLL.lua_toboolean(L, 6);
				bool hasKeyboardFocus3 = LuaDLL.lua_toboolean(L, 7);
				gUIStyle5.Draw(position5, texture, isHover3, isActive3, on4, hasKeyboardFocus3);
				result = 0;
			}
			else if (count == 7 && TypeChecker.CheckTypes<UnityEngine.GUIContent, bool, bool, bool, bool>(L, 3))
			{
				// Seven arguments with a GUIContent in slot 3: this is the last type tested for
				// seven arguments, and the cast again relies on the preceding CheckTypes result.
				UnityEngine.GUIStyle gUIStyle6 = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
				Rect position6 = StackTraits<Rect>.Check.Invoke(L, 2);
				UnityEngine.GUIContent content3 = (UnityEngine.GUIContent)ToLua.ToObject(L, 3);
				bool isHover4 = LuaDLL.lua_toboolean(L, 4);
				bool isActive4 = LuaDLL.lua_toboolean(L, 5);
				bool on5 = LuaDLL.lua_toboolean(L, 6);
				bool hasKeyboardFocus4 = LuaDLL.lua_toboolean(L, 7);
				gUIStyle6.Draw(position6, content3, isHover4, isActive4, on5, hasKeyboardFocus4);
				result = 0;
			}
			else
			{
				// The count is outside 4 to 7, or seven arguments matched none of the three slot-3
				// types, so a Lua error is raised naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.GUIStyle.Draw");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// DrawCursor needs exactly five arguments: style, Rect, GUIContent, control id and cursor
	/// position. CheckArgsCount raises an error on any other count before anything is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DrawCursor(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			Rect position = StackTraits<Rect>.Check.Invoke(L, 2);
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
			int controlID = (int)LuaDLL.luaL_checknumber(L, 4);
			// The cursor position is a string index taken from a Lua number and truncated to int,
			// so 4.7 becomes 4.
			int pos = (int)LuaDLL.luaL_checknumber(L, 5);
			gUIStyle.DrawCursor(position, content, controlID, pos);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// DrawWithTextSelection needs exactly six arguments; the cursor and selection indices in slots
	/// 5 and 6 are truncated to int the same way as the control id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DrawWithTextSelection(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 6);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			Rect position = StackTraits<Rect>.Check.Invoke(L, 2);
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
			int controlID = (int)LuaDLL.luaL_checknumber(L, 4);
			int cursorPos = (int)LuaDLL.luaL_checknumber(L, 5);
			int selectPos = (int)LuaDLL.luaL_checknumber(L, 6);
			gUIStyle.DrawWithTextSelection(position, content, controlID, cursorPos, selectPos);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// GetCursorPixelPosition maps a string index inside the content to a pixel position within the
	/// Rect and returns it to Lua as one Vector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCursorPixelPosition(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			Rect r = StackTraits<Rect>.Check.Invoke(L, 2);
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
			// The index is truncated to int, so a fractional Lua number picks the character at the
			// lower whole index.
			int cursorStringIndex = (int)LuaDLL.luaL_checknumber(L, 4);
			Vector2 cursorPixelPosition = gUIStyle.GetCursorPixelPosition(r, content, cursorStringIndex);
			ToLua.Push(L, cursorPixelPosition);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// GetCursorStringIndex is the reverse lookup: it takes a Vector2 pixel position in slot 4 and
	/// pushes the matching string index as a Lua integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCursorStringIndex(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			Rect position = StackTraits<Rect>.Check.Invoke(L, 2);
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 3);
			// ToVector2 converts the Lua value in slot 4 without a separate check call, unlike the
			// CheckObject reads used for the style and content.
			Vector2 cursorPixelPosition = ToLua.ToVector2(L, 4);
			int cursorStringIndex = gUIStyle.GetCursorStringIndex(position, content, cursorPixelPosition);
			LuaDLL.lua_pushinteger(L, cursorStringIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CalcSize asks the style for the size that the given content needs and returns it to Lua as
	/// one Vector2; it takes exactly the style and the content.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalcSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 2);
			Vector2 size = gUIStyle.CalcSize(content);
			ToLua.Push(L, size);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CalcScreenSize takes a content size as a Vector2 in slot 2 and returns the size the style
	/// produces from it, also as a Vector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalcScreenSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			Vector2 size = ToLua.ToVector2(L, 2);
			Vector2 vector = gUIStyle.CalcScreenSize(size);
			ToLua.Push(L, vector);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CalcHeight needs the style, the content and a width, and pushes the resulting height as a
	/// Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalcHeight(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 2);
			// The Lua double is narrowed to float before the call, so widths beyond float
			// precision are rounded to the nearest float.
			float width = (float)LuaDLL.luaL_checknumber(L, 3);
			float height = gUIStyle.CalcHeight(content, width);
			LuaDLL.lua_pushnumber(L, height);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CalcMinMaxWidth turns the two C# out parameters into two Lua return values, minimum first
	/// and maximum second, so a script receives them as min, max = style:CalcMinMaxWidth(...).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalcMinMaxWidth(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			UnityEngine.GUIContent content = (UnityEngine.GUIContent)ToLua.CheckObject<UnityEngine.GUIContent>(L, 2);
			float minWidth;
			float maxWidth;
			gUIStyle.CalcMinMaxWidth(content, out minWidth, out maxWidth);
			LuaDLL.lua_pushnumber(L, minWidth);
			LuaDLL.lua_pushnumber(L, maxWidth);
			// Returning 2 tells Lua that both pushed numbers are results; a smaller count would
			// leave some of them unseen by the caller.
			result = 2;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Wrapper for the style's ToString, called explicitly from Lua; it takes only the style and
	/// pushes the resulting text as a Lua string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)ToLua.CheckObject(L, 1, typeof(UnityEngine.GUIStyle));
			string str = gUIStyle.ToString();
			LuaDLL.lua_pushstring(L, str);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Property getter pattern shared by every get_ callback below except get_none: slot 1 is read
	/// as the instance, the property value is pushed, and one result is reported.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		// obj is declared outside the try so that the catch can pass whatever was read from slot 1
		// to toluaL_exception together with the message naming this property.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// The direct cast does not check for nil; when slot 1 is empty the cast yields null
			// and the property access throws, and the catch below handles that exception.
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			string s = gUIStyle.name;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for imagePosition; the enum value is pushed through the generic ToLua.Push overload
	/// instead of as a plain number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_imagePosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.ImagePosition o = gUIStyle.imagePosition;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index imagePosition on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for alignment; like the other enum properties, it pushes the TextAnchor value through
	/// ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_alignment(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.TextAnchor o = gUIStyle.alignment;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index alignment on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for wordWrap; the bool is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wordWrap(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			bool b = gUIStyle.wordWrap;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index wordWrap on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for clipping; the TextClipping enum value is pushed through ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_clipping(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.TextClipping o = gUIStyle.clipping;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index clipping on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for contentOffset. Vector2 is a value type, so the pushed value is a copy, and
	/// changing it in Lua leaves the style unchanged until it is assigned back through
	/// set_contentOffset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_contentOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			Vector2 contentOffset = gUIStyle.contentOffset;
			ToLua.Push(L, contentOffset);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index contentOffset on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for fixedWidth; the float is widened to a Lua number without loss.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fixedWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			float fixedWidth = gUIStyle.fixedWidth;
			LuaDLL.lua_pushnumber(L, fixedWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fixedWidth on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for fixedHeight; same float-to-number path as fixedWidth.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fixedHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			float fixedHeight = gUIStyle.fixedHeight;
			LuaDLL.lua_pushnumber(L, fixedHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fixedHeight on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for stretchWidth; the bool is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stretchWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			bool stretchWidth = gUIStyle.stretchWidth;
			LuaDLL.lua_pushboolean(L, stretchWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stretchWidth on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for stretchHeight; the bool is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stretchHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			bool stretchHeight = gUIStyle.stretchHeight;
			LuaDLL.lua_pushboolean(L, stretchHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stretchHeight on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for fontSize; the value is pushed with lua_pushinteger because the property is an
	/// int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fontSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			int fontSize = gUIStyle.fontSize;
			LuaDLL.lua_pushinteger(L, fontSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fontSize on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for fontStyle; the FontStyle enum is pushed through ToLua.Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fontStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.FontStyle o = gUIStyle.fontStyle;
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fontStyle on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for richText; the bool is pushed as a Lua boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_richText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			bool richText = gUIStyle.richText;
			LuaDLL.lua_pushboolean(L, richText);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index richText on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for normal. The GUIStyleState object is pushed with PushSealed, and the other state
	/// getters (hover, active, onNormal, onHover, onActive, focused, onFocused) follow the same
	/// pattern.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_normal(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.normal;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index normal on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for hover; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hover(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.hover;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hover on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for active; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_active(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.active;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index active on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onNormal; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onNormal(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.onNormal;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onNormal on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onHover; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onHover(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.onHover;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onHover on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onActive; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.onActive;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onActive on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for focused; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_focused(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.focused;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index focused on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for onFocused; pushes the GUIStyleState object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onFocused(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.GUIStyleState o = gUIStyle.onFocused;
			ToLua.PushSealed<UnityEngine.GUIStyleState>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onFocused on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for border. RectOffset objects are pushed with PushSealed, and the same pattern
	/// repeats for margin, padding and overflow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_border(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.RectOffset o = gUIStyle.border;
			ToLua.PushSealed<UnityEngine.RectOffset>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index border on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for margin; pushes the RectOffset object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_margin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.RectOffset o = gUIStyle.margin;
			ToLua.PushSealed<UnityEngine.RectOffset>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index margin on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for padding; pushes the RectOffset object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_padding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.RectOffset o = gUIStyle.padding;
			ToLua.PushSealed<UnityEngine.RectOffset>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index padding on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for overflow; pushes the RectOffset object returned by the property.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_overflow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.RectOffset o = gUIStyle.overflow;
			ToLua.PushSealed<UnityEngine.RectOffset>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index overflow on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for font; pushes the Font returned by the property with PushSealed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_font(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			UnityEngine.Font o = gUIStyle.font;
			ToLua.PushSealed<UnityEngine.Font>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index font on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for lineHeight, the read-only float registered without a setter; it is pushed as a
	/// Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lineHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			float lineHeight = gUIStyle.lineHeight;
			LuaDLL.lua_pushnumber(L, lineHeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index lineHeight on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Getter for the static GUIStyle.none. Nothing is read from the stack, so no instance object
	/// exists to report, and the catch uses the two-argument toluaL_exception form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_none(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<UnityEngine.GUIStyle>(L, UnityEngine.GUIStyle.none);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Getter for isHeightDependantOnWidth, read-only from Lua; the bool is pushed as a Lua
	/// boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isHeightDependantOnWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			bool isHeightDependantOnWidth = gUIStyle.isHeightDependantOnWidth;
			LuaDLL.lua_pushboolean(L, isHeightDependantOnWidth);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index isHeightDependantOnWidth on a nil value");
		}
		return result;
	}

	/// <summary>
	/// Property setter pattern shared by every set_ callback below: slot 1 is the instance and slot
	/// 2 is the new value. Each setter assigns the value and returns zero results, and the catch
	/// reports failures with the same nil-index message as the matching getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// CheckString requires slot 2 to be a string, so assigning a value of another type
			// raises an error instead of storing it.
			string name = ToLua.CheckString(L, 2);
			gUIStyle.name = name;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index name on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_imagePosition(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The enum value in slot 2 is checked against the ImagePosition type by CheckObject,
			// which raises an error on a mismatch, and is then unboxed by the cast.
			UnityEngine.ImagePosition imagePosition = (UnityEngine.ImagePosition)ToLua.CheckObject(L, 2, typeof(UnityEngine.ImagePosition));
			gUIStyle.imagePosition = imagePosition;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index imagePosition on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_alignment(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// TextAnchor values go through the same checked CheckObject read and unboxing as the
			// other enum setters.
			UnityEngine.TextAnchor alignment = (UnityEngine.TextAnchor)ToLua.CheckObject(L, 2, typeof(UnityEngine.TextAnchor));
			gUIStyle.alignment = alignment;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index alignment on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wordWrap(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// luaL_checkboolean demands a real boolean, so Lua values that are only truthy, such
			// as 1, are rejected rather than read as true.
			bool wordWrap = LuaDLL.luaL_checkboolean(L, 2);
			gUIStyle.wordWrap = wordWrap;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index wordWrap on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clipping(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// TextClipping is read with the same checked enum path as imagePosition and alignment.
			UnityEngine.TextClipping clipping = (UnityEngine.TextClipping)ToLua.CheckObject(L, 2, typeof(UnityEngine.TextClipping));
			gUIStyle.clipping = clipping;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index clipping on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_contentOffset(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The Vector2 is rebuilt from the Lua value in slot 2 and copied into the style, which
			// is how a change to an offset read earlier from the getter takes effect.
			Vector2 contentOffset = ToLua.ToVector2(L, 2);
			gUIStyle.contentOffset = contentOffset;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index contentOffset on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fixedWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The Lua double is narrowed to float on assignment, for example 0.1 is stored as the
			// nearest float value.
			float fixedWidth = (float)LuaDLL.luaL_checknumber(L, 2);
			gUIStyle.fixedWidth = fixedWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fixedWidth on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fixedHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// Same narrowing as fixedWidth: the checked Lua number is cast to float before
			// assignment.
			float fixedHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			gUIStyle.fixedHeight = fixedHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fixedHeight on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stretchWidth(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// stretchWidth accepts only a real Lua boolean, checked by luaL_checkboolean.
			bool stretchWidth = LuaDLL.luaL_checkboolean(L, 2);
			gUIStyle.stretchWidth = stretchWidth;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stretchWidth on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stretchHeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// stretchHeight accepts only a real Lua boolean, checked by luaL_checkboolean.
			bool stretchHeight = LuaDLL.luaL_checkboolean(L, 2);
			gUIStyle.stretchHeight = stretchHeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stretchHeight on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fontSize(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The cast truncates toward zero, so assigning 12.7 stores a font size of 12.
			int fontSize = (int)LuaDLL.luaL_checknumber(L, 2);
			gUIStyle.fontSize = fontSize;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fontSize on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fontStyle(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// FontStyle is read with the checked enum path and unboxed by the cast.
			UnityEngine.FontStyle fontStyle = (UnityEngine.FontStyle)ToLua.CheckObject(L, 2, typeof(UnityEngine.FontStyle));
			gUIStyle.fontStyle = fontStyle;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index fontStyle on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_richText(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// richText accepts only a real Lua boolean, checked by luaL_checkboolean.
			bool richText = LuaDLL.luaL_checkboolean(L, 2);
			gUIStyle.richText = richText;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index richText on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_normal(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The new state object must be a GUIStyleState, checked by CheckObject, and it is then
			// assigned to the style; the same check covers every state setter that follows.
			UnityEngine.GUIStyleState normal = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.normal = normal;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index normal on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hover(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// hover takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState hover = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.hover = hover;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hover on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_active(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// active takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState active = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.active = active;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index active on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onNormal(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// onNormal takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState onNormal = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.onNormal = onNormal;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onNormal on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onHover(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// onHover takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState onHover = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.onHover = onHover;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onHover on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onActive(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// onActive takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState onActive = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.onActive = onActive;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onActive on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_focused(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// focused takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState focused = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.focused = focused;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index focused on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onFocused(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// onFocused takes a checked GUIStyleState from slot 2.
			UnityEngine.GUIStyleState onFocused = (UnityEngine.GUIStyleState)ToLua.CheckObject(L, 2, typeof(UnityEngine.GUIStyleState));
			gUIStyle.onFocused = onFocused;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index onFocused on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_border(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The value must be a RectOffset, checked by CheckObject; margin, padding and overflow
			// use the same check and assignment.
			UnityEngine.RectOffset border = (UnityEngine.RectOffset)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectOffset));
			gUIStyle.border = border;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index border on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_margin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// margin takes a checked RectOffset from slot 2.
			UnityEngine.RectOffset margin = (UnityEngine.RectOffset)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectOffset));
			gUIStyle.margin = margin;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index margin on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_padding(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// padding takes a checked RectOffset from slot 2.
			UnityEngine.RectOffset padding = (UnityEngine.RectOffset)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectOffset));
			gUIStyle.padding = padding;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index padding on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_overflow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// overflow takes a checked RectOffset from slot 2.
			UnityEngine.RectOffset overflow = (UnityEngine.RectOffset)ToLua.CheckObject(L, 2, typeof(UnityEngine.RectOffset));
			gUIStyle.overflow = overflow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index overflow on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_font(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UnityEngine.GUIStyle gUIStyle = (UnityEngine.GUIStyle)obj;
			// The Font value in slot 2 is read through CheckObject with the Font type and then
			// assigned to the style.
			UnityEngine.Font font = (UnityEngine.Font)ToLua.CheckObject(L, 2, typeof(UnityEngine.Font));
			gUIStyle.font = font;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index font on a nil value");
		}
		return result;
	}
}
