// Replacement of the Lua runtime's stack helpers (LuaDLL, ToLua, TypeChecker, StackTraits) on KeraLua.
// Objects travel as userdata holding a handle to the C# object, enums as objects, Vector2/Vector3 as
// tables {x, y, z}, LayerMask as a number, ulong and whole numbers as Lua integers. Check* throw C# exceptions; the
// wraps' catch blocks turn them into the error marker through toluaL_exception.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using UnityEngine;

namespace LuaInterface
{
    public static class LuaDLL
    {
        internal static Lua Get(IntPtr L) { return Lua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return Get(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { Get(L).PushBoolean(value); }
        public static void lua_pushstring(IntPtr L, string str) { if (str == null) Get(L).PushNil(); else Get(L).PushString(str); }
        /// <summary>A whole value that fits pushes as a Lua integer, as scripts written for ToLua print it ("30", not "30.0").</summary>
        public static void lua_pushnumber(IntPtr L, double number)
        {
            if (Math.Floor(number) == number && number >= long.MinValue && number < -(double)long.MinValue) Get(L).PushInteger((long)number);
            else Get(L).PushNumber(number);
        }
        public static void lua_pushinteger(IntPtr L, long n) { Get(L).PushInteger(n); }
        public static bool lua_toboolean(IntPtr L, int idx) { return Get(L).ToBoolean(idx); }
        /// <summary>
        /// Unlike ToLua, which boxes a uint64 as its own userdata, this pushes a plain integer, so
        /// values above long.MaxValue wrap: ulong.MaxValue arrives as -1.
        /// </summary>
        public static void tolua_pushuint64(IntPtr L, ulong n) { Get(L).PushInteger(unchecked((long)n)); }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua lua = Get(L);
            if (!lua.IsNumber(stackPos)) throw ToLua.ArgError(L, stackPos, "number");
            return lua.ToNumber(stackPos);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua lua = Get(L);
            if (lua.Type(stackPos) != LuaType.Boolean) throw ToLua.ArgError(L, stackPos, "boolean");
            return lua.ToBoolean(stackPos);
        }

        public static ulong tolua_checkuint64(IntPtr L, int stackPos)
        {
            Lua lua = Get(L);
            if (lua.IsInteger(stackPos)) return unchecked((ulong)lua.ToInteger(stackPos));
            if (lua.IsNumber(stackPos)) return (ulong)lua.ToNumber(stackPos);
            throw ToLua.ArgError(L, stackPos, "uint64");
        }

        public static void tolua_getvec2(IntPtr L, int pos, out float x, out float y)
        {
            Vector2 v = ToLua.ToVector2(L, pos);
            x = v.x;
            y = v.y;
        }

        /// <summary>Pushes the error marker and the message; the Lua closure around the callback raises it.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            Lua lua = Get(L);
            LuaState.PushHelper(lua, "marker");
            lua.PushString(message);
            return 2;
        }

        /// <summary>As luaL_throw with the exception's message, or msg when the object o is nil.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }

    public static class ToLua
    {
        sealed class Identity : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        static readonly List<object> objects = new List<object> { null };
        static readonly Dictionary<object, int> handles = new Dictionary<object, int>(new Identity());

        internal static Exception ArgError(IntPtr L, int pos, string expected)
        {
            Lua lua = LuaDLL.Get(L);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, lua.TypeName(lua.Type(pos))));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int c = LuaDLL.lua_gettop(L);
            if (c != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", c));
        }

        /// <summary>The C# object of the userdata at stackPos, or null for anything else.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.Type(stackPos) != LuaType.UserData || !lua.GetMetaTable(stackPos)) return null;
            lua.GetField(-1, ".tolua");
            bool ours = lua.ToBoolean(-1);
            lua.Pop(2);
            if (!ours) return null;
            int handle = Marshal.ReadInt32(lua.ToUserData(stackPos));
            lock (objects) return objects[handle];
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.IsNil(stackPos) && !type.IsValueType) return null;
            object o = ToObject(L, stackPos);
            if (o == null || !type.IsInstanceOfType(o)) throw ArgError(L, stackPos, type.Name);
            return o;
        }

        public static object CheckObject<T>(IntPtr L, int stackPos) { return CheckObject(L, stackPos, typeof(T)); }

        public static string ToString(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            return lua.IsStringOrNumber(stackPos) ? lua.ToString(stackPos, false) : null;
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.IsNil(stackPos)) return null;
            if (!lua.IsStringOrNumber(stackPos)) throw ArgError(L, stackPos, "string");
            return lua.ToString(stackPos, false);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            if (lua.IsNil(stackPos)) return null;
            if (lua.Type(stackPos) != LuaType.Function) throw ArgError(L, stackPos, "function");
            lua.PushCopy(stackPos);
            return new LuaFunction(lua, lua.Ref(LuaRegistry.Index));
        }

        static float Field(Lua lua, int stackPos, string name)
        {
            lua.PushString(name);
            lua.RawGet(stackPos);
            float f = (float)lua.ToNumber(-1);
            lua.Pop(1);
            return f;
        }

        public static Vector2 ToVector2(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            stackPos = lua.AbsIndex(stackPos);
            if (!lua.IsTable(stackPos)) return Vector2.zero;
            return new Vector2(Field(lua, stackPos, "x"), Field(lua, stackPos, "y"));
        }

        public static Vector3 ToVector3(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            stackPos = lua.AbsIndex(stackPos);
            if (!lua.IsTable(stackPos)) return Vector3.zero;
            return new Vector3(Field(lua, stackPos, "x"), Field(lua, stackPos, "y"), Field(lua, stackPos, "z"));
        }

        public static LayerMask ToLayerMask(IntPtr L, int stackPos) { return (int)LuaDLL.Get(L).ToNumber(stackPos); }

        public static void PushLayerMask(IntPtr L, LayerMask mask) { LuaDLL.Get(L).PushInteger(mask.value); }

        static void PushVector(IntPtr L, float x, float y, float? z)
        {
            Lua lua = LuaDLL.Get(L);
            lua.CreateTable(0, 3);
            LuaDLL.lua_pushnumber(L, x);
            lua.SetField(-2, "x");
            LuaDLL.lua_pushnumber(L, y);
            lua.SetField(-2, "y");
            if (z == null) return;
            LuaDLL.lua_pushnumber(L, z.Value);
            lua.SetField(-2, "z");
        }

        public static void Push(IntPtr L, Vector2 v) { PushVector(L, v.x, v.y, null); }
        public static void Push(IntPtr L, Vector3 v) { PushVector(L, v.x, v.y, v.z); }
        public static void Push(IntPtr L, UnityEngine.Object obj) { PushObject(L, obj); }
        public static void Push(IntPtr L, byte[] buffer) { if (buffer == null) LuaDLL.Get(L).PushNil(); else LuaDLL.Get(L).PushBuffer(buffer); }

        /// <summary>Pushes any C# value as its Lua form.</summary>
        public static void Push(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Get(L);
            switch (o)
            {
                case null: lua.PushNil(); break;
                case string s: lua.PushString(s); break;
                case bool b: lua.PushBoolean(b); break;
                case ulong u: lua.PushInteger(unchecked((long)u)); break;
                case float f: LuaDLL.lua_pushnumber(L, f); break;
                case double d: LuaDLL.lua_pushnumber(L, d); break;
                case IConvertible c when o.GetType().IsPrimitive: lua.PushInteger(c.ToInt64(null)); break;
                case Vector2 v2: Push(L, v2); break;
                case Vector3 v3: Push(L, v3); break;
                case LayerMask mask: PushLayerMask(L, mask); break;
                case byte[] bytes: Push(L, bytes); break;
                case LuaBaseRef r: r.PushSelf(lua); break;
                default: PushObject(L, o); break;
            }
        }

        public static void PushSealed<T>(IntPtr L, T o) { PushObject(L, o); }

        /// <summary>Pushes the object's userdata (the same one each time) with the metatable of its class or nearest registered base.</summary>
        public static void PushObject(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Get(L);
            if (o == null)
            {
                lua.PushNil();
                return;
            }
            int handle;
            lock (objects)
            {
                if (!handles.TryGetValue(o, out handle))
                {
                    handle = objects.Count;
                    objects.Add(o);
                    handles[o] = handle;
                }
            }
            if (lua.GetField(LuaRegistry.Index, "tolua_ubox") != LuaType.Table)
            {
                lua.Pop(1);
                lua.NewTable();
                lua.PushCopy(-1);
                lua.SetField((int)LuaRegistry.Index, "tolua_ubox");
            }
            if (lua.RawGetInteger(-1, handle) == LuaType.UserData)
            {
                lua.Remove(-2);
                return;
            }
            lua.Pop(1);
            Marshal.WriteInt32(lua.NewUserData(sizeof(int)), handle);
            LuaState.PushHelper(lua, "metas");
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                if (t == null)
                {
                    lua.GetField(-1, ".default");
                    break;
                }
                if (lua.GetField(-1, LuaState.TypeName(t)) == LuaType.Table) break;
                lua.Pop(1);
            }
            lua.Remove(-2);
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, handle);
            lua.Remove(-2);
        }

        /// <summary>The Lua value at stackPos as a C# value: LuaTable and LuaFunction for tables and functions.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            Lua lua = LuaDLL.Get(L);
            switch (lua.Type(stackPos))
            {
                case LuaType.Boolean: return lua.ToBoolean(stackPos);
                case LuaType.Number: return lua.IsInteger(stackPos) ? (object)lua.ToInteger(stackPos) : lua.ToNumber(stackPos);
                case LuaType.String: return lua.ToString(stackPos, false);
                case LuaType.UserData: return ToObject(L, stackPos);
                case LuaType.Table:
                    lua.PushCopy(stackPos);
                    return new LuaTable(lua, lua.Ref(LuaRegistry.Index));
                case LuaType.Function:
                    lua.PushCopy(stackPos);
                    return new LuaFunction(lua, lua.Ref(LuaRegistry.Index));
                default: return null;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        static bool CheckType(IntPtr L, Type t, int pos)
        {
            Lua lua = LuaDLL.Get(L);
            LuaType lt = lua.Type(pos);
            if (t == typeof(string)) return lt == LuaType.String || lt == LuaType.Nil;
            if (t == typeof(bool)) return lt == LuaType.Boolean;
            if (t.IsPrimitive) return lt == LuaType.Number;
            if (lt == LuaType.Nil) return !t.IsValueType;
            object o = ToLua.ToObject(L, pos);
            return o != null && t.IsInstanceOfType(o);
        }

        public static bool CheckTypes<T1, T2, T3, T4, T5>(IntPtr L, int begin)
        {
            return CheckType(L, typeof(T1), begin) && CheckType(L, typeof(T2), begin + 1) && CheckType(L, typeof(T3), begin + 2)
                && CheckType(L, typeof(T4), begin + 3) && CheckType(L, typeof(T5), begin + 4);
        }
    }

    public static class StackTraits<T>
    {
        public static Func<IntPtr, int, T> Check = (L, pos) => (T)ToLua.CheckObject(L, pos, typeof(T));
    }
}
