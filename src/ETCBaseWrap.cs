/*
 * Makes ETCBase components usable from Lua scripts through the ToLua binding layer. Register
 * builds one Lua class table whose methods and properties point at the static callbacks below.
 * Each callback gets only the raw Lua state pointer, reads the component from stack slot 1 and,
 * for setters, the new value from slot 2, converts between Lua and CLR types, and returns how many
 * results it left on the stack. Method callbacks check their arguments strictly up front. Property
 * callbacks fetch the receiver loosely and let the catch block turn a nil or mistyped receiver
 * into a Lua error. No state is kept here, and every call acts only on the instance passed in.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member is static, so the class is used without instances. Its callbacks become reachable
/// from Lua only after Register has bound them into a state.
/// </summary>
public class ETCBaseWrap
{
	/// <summary>
	/// Binds ETCBase into the Lua state L. The calls must run in this order: BeginClass opens the
	/// class table, the RegFunction and RegVar calls fill it, and EndClass closes it. A new member
	/// therefore has to be inserted between BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base type links this class to the base binding, so members
		// not registered here can still be looked up on the base class.
		L.BeginClass(typeof(ETCBase), typeof(UnityEngine.MonoBehaviour));
		// Each RegFunction pairs a Lua-visible name with a static callback below. Scripts call
		// these with colon syntax, as in obj:Start(), which puts the component in slot 1 where the
		// callback expects it.
		L.RegFunction("Start", Start);
		L.RegFunction("OnEnable", OnEnable);
		L.RegFunction("Update", Update);
		L.RegFunction("FixedUpdate", FixedUpdate);
		L.RegFunction("LateUpdate", LateUpdate);
		L.RegFunction("SetAnchorPosition", SetAnchorPosition);
		// __eq and __tostring are Lua metamethod names, so these entries are reached through Lua's
		// == operator and tostring() rather than by name. The string form comes from ToLua's
		// shared helper, not from anything in this file.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar gives a property a getter and a setter. Reading obj.isUnregisterAtDisable in
		// Lua runs get_isUnregisterAtDisable, and assigning runs set_isUnregisterAtDisable with
		// the new value in slot 2.
		L.RegVar("isUnregisterAtDisable", get_isUnregisterAtDisable, set_isUnregisterAtDisable);
		L.RegVar("enableCamera", get_enableCamera, set_enableCamera);
		L.RegVar("cameraMode", get_cameraMode, set_cameraMode);
		L.RegVar("camTargetTag", get_camTargetTag, set_camTargetTag);
		L.RegVar("autoLinkTagCam", get_autoLinkTagCam, set_autoLinkTagCam);
		L.RegVar("autoCamTag", get_autoCamTag, set_autoCamTag);
		L.RegVar("cameraTransform", get_cameraTransform, set_cameraTransform);
		L.RegVar("cameraTargetMode", get_cameraTargetMode, set_cameraTargetMode);
		L.RegVar("enableWallDetection", get_enableWallDetection, set_enableWallDetection);
		L.RegVar("wallLayer", get_wallLayer, set_wallLayer);
		L.RegVar("cameraLookAt", get_cameraLookAt, set_cameraLookAt);
		L.RegVar("followOffset", get_followOffset, set_followOffset);
		L.RegVar("followDistance", get_followDistance, set_followDistance);
		L.RegVar("followHeight", get_followHeight, set_followHeight);
		L.RegVar("followRotationDamping", get_followRotationDamping, set_followRotationDamping);
		L.RegVar("followHeightDamping", get_followHeightDamping, set_followHeightDamping);
		// pointId is exposed as a number. Its setter truncates fractions, so Lua code should pass
		// whole numbers.
		L.RegVar("pointId", get_pointId, set_pointId);
		L.RegVar("enableKeySimulation", get_enableKeySimulation, set_enableKeySimulation);
		L.RegVar("allowSimulationStandalone", get_allowSimulationStandalone, set_allowSimulationStandalone);
		L.RegVar("visibleOnStandalone", get_visibleOnStandalone, set_visibleOnStandalone);
		// dPadAxisCount carries an ETCBase.DPadAxis enum value rather than a number, so Lua must
		// supply that enum type when assigning it.
		L.RegVar("dPadAxisCount", get_dPadAxisCount, set_dPadAxisCount);
		L.RegVar("useFixedUpdate", get_useFixedUpdate, set_useFixedUpdate);
		L.RegVar("isOnDrag", get_isOnDrag, set_isOnDrag);
		L.RegVar("isSwipeIn", get_isSwipeIn, set_isSwipeIn);
		L.RegVar("isSwipeOut", get_isSwipeOut, set_isSwipeOut);
		// The show...Inspector entries are registered with the same bool getter and setter shape
		// as every other flag. The wrapper treats them no differently.
		L.RegVar("showPSInspector", get_showPSInspector, set_showPSInspector);
		L.RegVar("showSpriteInspector", get_showSpriteInspector, set_showSpriteInspector);
		L.RegVar("showEventInspector", get_showEventInspector, set_showEventInspector);
		L.RegVar("showBehaviourInspector", get_showBehaviourInspector, set_showBehaviourInspector);
		L.RegVar("showAxesInspector", get_showAxesInspector, set_showAxesInspector);
		L.RegVar("showTouchEventInspector", get_showTouchEventInspector, set_showTouchEventInspector);
		L.RegVar("showDownEventInspector", get_showDownEventInspector, set_showDownEventInspector);
		L.RegVar("showPressEventInspector", get_showPressEventInspector, set_showPressEventInspector);
		L.RegVar("showCameraInspector", get_showCameraInspector, set_showCameraInspector);
		L.RegVar("anchor", get_anchor, set_anchor);
		// Lua code must spell this name exactly as registered, anchorOffet, or the property lookup
		// will not resolve.
		L.RegVar("anchorOffet", get_anchorOffet, set_anchorOffet);
		L.RegVar("visible", get_visible, set_visible);
		L.RegVar("activated", get_activated, set_activated);
		// EndClass completes the table. A member registered after this point would not belong to
		// ETCBase.
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as a target the native Lua runtime can call back into,
	/// which ahead-of-time compiled platforms such as IL2CPP require. Every callback in this class
	/// carries the attribute.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Start(IntPtr L)
	{
		// Exceptions must not cross into native Lua code. The whole body therefore sits in try,
		// and the catch turns any failure into a Lua error through toluaL_exception, whose return
		// value is handed back as the result count.
		try
		{
			// Exactly one argument is required: the component itself. A dot call such as
			// obj.Start() without self, or a call with extra values, fails here before anything
			// runs.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises an error when slot 1 does not hold an ETCBase. Because of that,
			// the cast cannot fail on a wrong type the way the property callbacks' plain casts
			// can.
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Runs ETCBase.Start on demand from script, independently of when the engine itself
			// invokes it on the component.
			eTCBase.Start();
			// Zero tells Lua that no return values were pushed.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEnable(IntPtr L)
	{
		try
		{
			// Same strict validation as Start: one argument, and it must be an ETCBase.
			ToLua.CheckArgsCount(L, 1);
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Forwards straight to the instance. The wrapper neither checks nor changes the
			// component's enabled state before calling.
			eTCBase.OnEnable();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		try
		{
			// The argument count is checked before the type, so a call with two arguments fails on
			// the count even if slot 1 holds a valid component.
			ToLua.CheckArgsCount(L, 1);
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Calling Update from Lua runs one extra pass of the component's per-frame logic, on
			// top of whatever calls the engine makes on its own.
			eTCBase.Update();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FixedUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Forwarded without any timing guard. A call from Lua runs immediately, whatever the
			// physics step timing is.
			eTCBase.FixedUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LateUpdate(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Like the other lifecycle forwards, this returns 0 and pushes nothing. Any result has
			// to be read afterwards through the properties.
			eTCBase.LateUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchorPosition(IntPtr L)
	{
		try
		{
			// Takes only the instance. No position arrives from Lua, so whatever this applies
			// comes from state already stored on the component.
			ToLua.CheckArgsCount(L, 1);
			ETCBase eTCBase = (ETCBase)ToLua.CheckObject<ETCBase>(L, 1);
			// Runs immediately on the instance in slot 1, so it acts on whatever values the
			// component holds at the moment of the call.
			eTCBase.SetAnchorPosition();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs Lua's == operator for these objects. It returns one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			// Two slots are required because Lua hands both operands of == to the metamethod.
			ToLua.CheckArgsCount(L, 2);
			// The operands are read with ToObject rather than CheckObject, so no type check
			// happens first. A value that is not a UnityEngine.Object makes this cast throw, and
			// the catch reports it as a Lua error.
			UnityEngine.Object object1 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object object2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, which treats a destroyed object as equal to
			// null. A live instance compared with a destroyed one yields false, while two
			// destroyed objects, or a destroyed one and nil, yield true.
			bool o = object1 == object2;
			// Exactly one boolean is pushed, which matches the count of 1 returned next.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// First of the property getters. Slot 1 holds the instance being read. Unlike the method
	/// callbacks, no getter or setter here checks the argument count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isUnregisterAtDisable(IntPtr L)
	{
		// obj is declared outside the try block so the catch can pass whatever was fetched to
		// toluaL_exception. When obj is still null there, the handler can report the fixed message
		// naming this field instead of a bare exception.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// This is a plain cast, not a checked fetch. A wrong type throws InvalidCastException.
			// A nil receiver casts to null and fails only at the member read on the next line.
			// Both cases land in the catch.
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.isUnregisterAtDisable;
			// The bool reaches Lua as a native boolean, and the returned 1 says one result is on
			// the stack.
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUnregisterAtDisable on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_enableCamera(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same getter pattern: fetch slot 1, cast, read, push one boolean.
			bool b = eTCBase.enableCamera;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableCamera on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// The enum value is handed to ToLua.Push rather than converted to a raw integer. The
			// matching setter reads it back with CheckObject against the same enum type, so a
			// value read here can be assigned back unchanged.
			ETCBase.CameraMode _e = eTCBase.cameraMode;
			ToLua.Push(L, _e);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_camTargetTag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Tags cross as Lua strings. The wrapper passes the stored text through as it is, with
			// no check against any tag list.
			string s = eTCBase.camTargetTag;
			LuaDLL.lua_pushstring(L, s);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index camTargetTag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_autoLinkTagCam(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Returned as a boolean just like enableCamera. The wrapper links it to no other
			// field.
			bool b = eTCBase.autoLinkTagCam;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoLinkTagCam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_autoCamTag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same string pattern as camTargetTag, reading a different member.
			string s = eTCBase.autoCamTag;
			LuaDLL.lua_pushstring(L, s);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoCamTag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraTransform(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Transform is a reference type, so Lua receives the very object the component holds.
			// Changes made through it in Lua act on that same Transform.
			UnityEngine.Transform o = eTCBase.cameraTransform;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraTransform on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraTargetMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// A second enum property. It goes through ToLua.Push like cameraMode and expects an
			// ETCBase.CameraTargetMode back in its setter.
			ETCBase.CameraTargetMode _e = eTCBase.cameraTargetMode;
			ToLua.Push(L, _e);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraTargetMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_enableWallDetection(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean flag read the same way as the other getters.
			bool b = eTCBase.enableWallDetection;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableWallDetection on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_wallLayer(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// LayerMask is a struct, so PushLayerMask hands Lua a converted copy. Editing that
			// copy has no effect until it is written back through set_wallLayer.
			UnityEngine.LayerMask o = eTCBase.wallLayer;
			ToLua.PushLayerMask(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index wallLayer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cameraLookAt(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Like cameraTransform, this pushes a reference to the stored Transform, not a copy of
			// its position.
			UnityEngine.Transform o = eTCBase.cameraLookAt;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraLookAt on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followOffset(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Vector3 is a value type, so the pushed vector is a copy. A script that changes its
			// x, y or z must assign it back through followOffset before the component sees the
			// change.
			UnityEngine.Vector3 o = eTCBase.followOffset;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followDistance(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// The float widens to a Lua number without loss. The matching setter narrows it back
			// to float.
			float d = eTCBase.followDistance;
			LuaDLL.lua_pushnumber(L, d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followDistance on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followHeight(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same float-to-number path as followDistance.
			float d = eTCBase.followHeight;
			LuaDLL.lua_pushnumber(L, d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followHeight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followRotationDamping(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// A damping value read the same way as the other floats. The wrapper imposes no range
			// on it.
			float d = eTCBase.followRotationDamping;
			LuaDLL.lua_pushnumber(L, d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followRotationDamping on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followHeightDamping(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same as followRotationDamping: read as float, pushed as a Lua number.
			float d = eTCBase.followHeightDamping;
			LuaDLL.lua_pushnumber(L, d);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followHeightDamping on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pointId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Pushed as a Lua integer. Its setter truncates fractional input before storing, so
			// reads always return whole numbers.
			int i = eTCBase.pointId;
			LuaDLL.lua_pushinteger(L, i);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index pointId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_enableKeySimulation(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean flag read the same way as the other getters.
			bool b = eTCBase.enableKeySimulation;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableKeySimulation on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_allowSimulationStandalone(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Pushed as a plain boolean. Nothing here checks the platform it runs on.
			bool b = eTCBase.allowSimulationStandalone;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index allowSimulationStandalone on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_visibleOnStandalone(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean read and returned like the other flags.
			bool b = eTCBase.visibleOnStandalone;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index visibleOnStandalone on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dPadAxisCount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Holds an ETCBase.DPadAxis value, pushed through ToLua.Push like the other enums.
			ETCBase.DPadAxis _e = eTCBase.dPadAxisCount;
			ToLua.Push(L, _e);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index dPadAxisCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_useFixedUpdate(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Reports the stored flag only. This getter does not change which of the forwarded
			// FixedUpdate or Update methods a script should call.
			bool b = eTCBase.useFixedUpdate;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index useFixedUpdate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOnDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Reports the flag as stored at the moment of the call. Two reads in one script can
			// differ if the component updates it in between.
			bool b = eTCBase.isOnDrag;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isOnDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSwipeIn(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same boolean read as isOnDrag.
			bool b = eTCBase.isSwipeIn;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isSwipeIn on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSwipeOut(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same boolean read as isSwipeIn.
			bool b = eTCBase.isSwipeOut;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isSwipeOut on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showPSInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean read, handled identically to the other show...Inspector flags.
			bool b = eTCBase.showPSInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showPSInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showSpriteInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.showSpriteInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showSpriteInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean read, identical in shape to the other show...Inspector getters.
			bool b = eTCBase.showEventInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showBehaviourInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.showBehaviourInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showBehaviourInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showAxesInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.showAxesInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showAxesInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showTouchEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean read of the touch-event inspector flag.
			bool b = eTCBase.showTouchEventInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showTouchEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showDownEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.showDownEventInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showDownEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showPressEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool b = eTCBase.showPressEventInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showPressEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_showCameraInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Last of the show...Inspector getters, same shape as the rest.
			bool b = eTCBase.showCameraInspector;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showCameraInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_anchor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// RectAnchor enum, pushed through ToLua.Push and read back by set_anchor with
			// CheckObject against the same type.
			ETCBase.RectAnchor _e = eTCBase.anchor;
			ToLua.Push(L, _e);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index anchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_anchorOffet(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Vector2 is a struct, so Lua gets a copy. Edits to it reach the component only
			// through set_anchorOffet.
			UnityEngine.Vector2 o = eTCBase.anchorOffet;
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index anchorOffet on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_visible(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Boolean read. The wrapper returns the member's value without consulting the
			// GameObject's own active state.
			bool b = eTCBase.visible;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index visible on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_activated(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Final getter, same boolean pattern as visible.
			bool b = eTCBase.activated;
			LuaDLL.lua_pushboolean(L, b);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index activated on a nil value");
		}
	}

	/// <summary>
	/// First of the property setters. Slot 1 is the instance and slot 2 the new value, matching
	/// Lua's obj.field = value. Each setter returns 0 because assignment yields nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isUnregisterAtDisable(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// luaL_checkboolean raises an error when slot 2 is not a boolean. The assignment below
			// is then skipped, so the field keeps its old value.
			bool isUnregisterAtDisable = LuaDLL.luaL_checkboolean(L, 2);
			// The wrapper only assigns the member. Whatever reaction follows is up to ETCBase.
			eTCBase.isUnregisterAtDisable = isUnregisterAtDisable;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isUnregisterAtDisable on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableCamera(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same checked-boolean path as set_isUnregisterAtDisable.
			bool enableCamera = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.enableCamera = enableCamera;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableCamera on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// CheckObject with the enum type rejects a value that is not an ETCBase.CameraMode, so
			// only a proper enum value reaches the assignment.
			ETCBase.CameraMode cameraMode = (ETCBase.CameraMode)ToLua.CheckObject(L, 2, typeof(ETCBase.CameraMode));
			eTCBase.cameraMode = cameraMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_camTargetTag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// CheckString fails when slot 2 cannot be read as a string, and the tag stays
			// unchanged.
			string camTargetTag = ToLua.CheckString(L, 2);
			eTCBase.camTargetTag = camTargetTag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index camTargetTag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoLinkTagCam(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, written directly.
			bool autoLinkTagCam = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.autoLinkTagCam = autoLinkTagCam;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoLinkTagCam on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_autoCamTag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Read with CheckString and stored as given, the same as camTargetTag.
			string autoCamTag = ToLua.CheckString(L, 2);
			eTCBase.autoCamTag = autoCamTag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index autoCamTag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraTransform(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// The argument is type-checked as a Transform, and then the component keeps a
			// reference to that very object, not a copy.
			UnityEngine.Transform cameraTransform = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			eTCBase.cameraTransform = cameraTransform;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraTransform on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraTargetMode(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Enum setter, type-checked against ETCBase.CameraTargetMode.
			ETCBase.CameraTargetMode cameraTargetMode = (ETCBase.CameraTargetMode)ToLua.CheckObject(L, 2, typeof(ETCBase.CameraTargetMode));
			eTCBase.cameraTargetMode = cameraTargetMode;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraTargetMode on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableWallDetection(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, written directly.
			bool enableWallDetection = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.enableWallDetection = enableWallDetection;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableWallDetection on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_wallLayer(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// ToLayerMask converts the Lua value in slot 2 into a LayerMask struct, which is
			// stored by value.
			UnityEngine.LayerMask wallLayer = ToLua.ToLayerMask(L, 2);
			eTCBase.wallLayer = wallLayer;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index wallLayer on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cameraLookAt(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same checked Transform reference assignment as set_cameraTransform.
			UnityEngine.Transform cameraLookAt = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			eTCBase.cameraLookAt = cameraLookAt;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index cameraLookAt on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followOffset(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Reads a vector from slot 2 and stores it by value. Later edits to the Lua-side
			// vector do not reach the component.
			UnityEngine.Vector3 followOffset = ToLua.ToVector3(L, 2);
			eTCBase.followOffset = followOffset;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followOffset on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followDistance(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// luaL_checknumber returns a double, which is narrowed to float here. For example, 0.1
			// becomes the nearest float, about 0.100000001, and a later read of followDistance
			// returns that value.
			float followDistance = (float)LuaDLL.luaL_checknumber(L, 2);
			eTCBase.followDistance = followDistance;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followDistance on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followHeight(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same double-to-float narrowing as followDistance.
			float followHeight = (float)LuaDLL.luaL_checknumber(L, 2);
			eTCBase.followHeight = followHeight;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followHeight on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followRotationDamping(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Narrowed to float. Any number is accepted, since no range check is made here.
			float followRotationDamping = (float)LuaDLL.luaL_checknumber(L, 2);
			eTCBase.followRotationDamping = followRotationDamping;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followRotationDamping on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followHeightDamping(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Same checked number and float narrowing as the other damping setter.
			float followHeightDamping = (float)LuaDLL.luaL_checknumber(L, 2);
			eTCBase.followHeightDamping = followHeightDamping;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index followHeightDamping on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pointId(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// The (int) cast truncates toward zero. For example, 2.9 stores 2 and -1.5 stores -1,
			// so a read back can differ from what was written.
			int pointId = (int)LuaDLL.luaL_checknumber(L, 2);
			eTCBase.pointId = pointId;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index pointId on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_enableKeySimulation(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, written directly.
			bool enableKeySimulation = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.enableKeySimulation = enableKeySimulation;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index enableKeySimulation on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allowSimulationStandalone(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean. The wrapper adds no platform logic.
			bool allowSimulationStandalone = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.allowSimulationStandalone = allowSimulationStandalone;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index allowSimulationStandalone on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_visibleOnStandalone(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, stored unchanged.
			bool visibleOnStandalone = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.visibleOnStandalone = visibleOnStandalone;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index visibleOnStandalone on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dPadAxisCount(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Requires an ETCBase.DPadAxis value in slot 2. Other types are rejected before the
			// assignment.
			ETCBase.DPadAxis dPadAxisCount = (ETCBase.DPadAxis)ToLua.CheckObject(L, 2, typeof(ETCBase.DPadAxis));
			eTCBase.dPadAxisCount = dPadAxisCount;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index dPadAxisCount on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_useFixedUpdate(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Only stores the flag. Nothing in this wrapper switches which update method runs.
			bool useFixedUpdate = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.useFixedUpdate = useFixedUpdate;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index useFixedUpdate on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isOnDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Writes the flag directly. No drag handling runs in the wrapper, so only the stored
			// value changes.
			bool isOnDrag = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.isOnDrag = isOnDrag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isOnDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSwipeIn(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, stored like isOnDrag.
			bool isSwipeIn = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.isSwipeIn = isSwipeIn;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isSwipeIn on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSwipeOut(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, stored like isSwipeIn.
			bool isSwipeOut = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.isSwipeOut = isSwipeOut;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index isSwipeOut on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showPSInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Inspector flags are settable from Lua like any other bool. Each one needs a real
			// boolean in slot 2.
			bool showPSInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showPSInspector = showPSInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showPSInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showSpriteInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool showSpriteInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showSpriteInspector = showSpriteInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showSpriteInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool showEventInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showEventInspector = showEventInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showBehaviourInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, same as the other show...Inspector setters.
			bool showBehaviourInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showBehaviourInspector = showBehaviourInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showBehaviourInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showAxesInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool showAxesInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showAxesInspector = showAxesInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showAxesInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showTouchEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool showTouchEventInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showTouchEventInspector = showTouchEventInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showTouchEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showDownEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean, same as the other show...Inspector setters.
			bool showDownEventInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showDownEventInspector = showDownEventInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showDownEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showPressEventInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			bool showPressEventInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showPressEventInspector = showPressEventInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showPressEventInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_showCameraInspector(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Last of the inspector flag setters.
			bool showCameraInspector = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.showCameraInspector = showCameraInspector;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index showCameraInspector on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_anchor(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Enum setter. Slot 2 must be an ETCBase.RectAnchor, typically one read from the
			// anchor getter or the enum table.
			ETCBase.RectAnchor anchor = (ETCBase.RectAnchor)ToLua.CheckObject(L, 2, typeof(ETCBase.RectAnchor));
			eTCBase.anchor = anchor;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index anchor on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_anchorOffet(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// ToVector2 reads slot 2 as a vector value. As with the getter, the component keeps
			// its own copy.
			UnityEngine.Vector2 anchorOffet = ToLua.ToVector2(L, 2);
			eTCBase.anchorOffet = anchorOffet;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index anchorOffet on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_visible(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Checked boolean. The wrapper stores it and leaves any visual change to ETCBase.
			bool visible = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.visible = visible;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index visible on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_activated(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ETCBase eTCBase = (ETCBase)obj;
			// Final setter, same checked-boolean pattern. Any effect of the new value depends on
			// ETCBase reading it.
			bool activated = LuaDLL.luaL_checkboolean(L, 2);
			eTCBase.activated = activated;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index activated on a nil value");
		}
	}
}
