// Replacement of the Lua runtime's state, class registration and references, handing the Lua work to
// KeraLua (Lua 5.4). No Lua error long-jumps through C#: C# callbacks return an error marker that the
// Lua closure wrapping them turns into error(), and C# calls Lua only through pcall.
using System;
using System.Collections.Generic;
using System.IO;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    public class LuaException : Exception
    {
        /// <summary>The main state's pointer.</summary>
        public static IntPtr L;
        public LuaException(string message) : base(message) { }
    }

    public class LuaState : IDisposable
    {
        const string Bootstrap = @"
local marker = {}
local classes, metas = {}, {}
local function check(a, ...)
    if rawequal(a, marker) then error((...), 2) end
    return a, ...
end
local function lookup(cls, k)
    while cls do
        local v = rawget(cls, '.vars')[k]
        if v then return v end
        local f = rawget(cls, k)
        if f ~= nil then return nil, f end
        cls = classes[rawget(cls, '.base')]
    end
end
local function index(self, cls, k, strict)
    local v, f = lookup(cls, k)
    if f ~= nil then return f end
    if v == nil then
        if strict then error('field or property ' .. tostring(k) .. ' does not exist', 3) end
        return nil
    end
    if v.get == nil then error('field or property ' .. k .. ' is write-only', 3) end
    return v.get(self)
end
local function newindex(self, cls, k, value)
    local v = lookup(cls, k)
    if v == nil then error('field or property ' .. k .. ' does not exist', 3) end
    if v.set == nil then error('field or property ' .. k .. ' is read-only', 3) end
    v.set(self, value)
end
local tolua = { marker = marker, metas = metas }
function tolua.wrap(cf) return function(...) return check(cf(...)) end end
function tolua.class(name, base)
    local cls = { ['.vars'] = {}, ['.base'] = base }
    classes[name] = cls
    setmetatable(cls, { __index = function(t, k) return index(t, cls, k) end, __newindex = function(t, k, v) newindex(t, cls, k, v) end })
    local mt = { ['.tolua'] = true, __name = name }
    mt.__index = function(u, k) return index(u, cls, k, true) end
    mt.__newindex = function(u, k, v) newindex(u, cls, k, v) end
    metas[name] = mt
    return cls, mt
end
function tolua.var(cls, name, get, set) rawget(cls, '.vars')[name] = { get = get, set = set } end
function tolua.publish(name, cls)
    local t = _G
    for part in name:gmatch('[^%.]+%.') do
        part = part:sub(1, -2)
        if rawget(t, part) == nil then rawset(t, part, {}) end
        t = rawget(t, part)
    end
    rawset(t, name:match('[^%.]+$'), cls)
end
function tolua.getpath(name)
    local t = _G
    for part in name:gmatch('[^%.]+') do
        if type(t) ~= 'table' then return nil end
        t = t[part]
    end
    return t
end
metas['.default'] = { ['.tolua'] = true, __index = function(u, k) error('field or property ' .. tostring(k) .. ' does not exist', 2) end }
return tolua
";
        static readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        internal readonly Lua lua;
        int classRef = -1;
        int metaRef = -1;
        string className;

        public LuaState()
        {
            lua = new Lua(true) { Encoding = System.Text.Encoding.UTF8 };
            LuaException.L = lua.Handle;
            if (lua.LoadString(Bootstrap, "tolua") != LuaStatus.OK) throw new LuaException(lua.ToString(-1));
            lua.Call(0, 1);
            lua.SetField((int)LuaRegistry.Index, "tolua");
        }

        public IntPtr L { get { return lua.Handle; } }

        /// <summary>Pushes the tolua helper named name.</summary>
        internal static void PushHelper(Lua lua, string name)
        {
            lua.GetField(LuaRegistry.Index, "tolua");
            lua.GetField(-1, name);
            lua.Remove(-2);
        }

        /// <summary>Calls the function below nargs arguments under pcall; a Lua error becomes a LuaException.</summary>
        internal static void Invoke(Lua lua, int nargs, int nresults)
        {
            if (lua.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(message);
            }
        }

        /// <summary>Pushes a C# function as a Lua closure that turns its error marker into error().</summary>
        internal static void PushFunction(Lua lua, LuaCSFunction fn)
        {
            KeraLua.LuaFunction trampoline = L =>
            {
                try
                {
                    return fn(L);
                }
                catch (Exception e)
                {
                    return LuaDLL.toluaL_exception(L, e);
                }
            };
            lock (keep) keep.Add(trampoline);
            PushHelper(lua, "wrap");
            lua.PushCFunction(trampoline);
            Invoke(lua, 1, 1);
        }

        internal static string TypeName(Type t) { return t.FullName.Replace('+', '.'); }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            className = name ?? TypeName(t);
            PushHelper(lua, "class");
            lua.PushString(className);
            if (baseType == null) lua.PushNil();
            else lua.PushString(TypeName(baseType));
            Invoke(lua, 2, 2);
            metaRef = lua.Ref(LuaRegistry.Index);
            classRef = lua.Ref(LuaRegistry.Index);
        }

        public void EndClass()
        {
            PushHelper(lua, "publish");
            lua.PushString(className);
            lua.RawGetInteger(LuaRegistry.Index, classRef);
            Invoke(lua, 2, 0);
            lua.Unref(LuaRegistry.Index, classRef);
            lua.Unref(LuaRegistry.Index, metaRef);
            classRef = metaRef = -1;
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua.RawGetInteger(LuaRegistry.Index, name.StartsWith("__") ? metaRef : classRef);
            lua.PushString(name);
            PushFunction(lua, func);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            PushHelper(lua, "var");
            lua.RawGetInteger(LuaRegistry.Index, classRef);
            lua.PushString(name);
            if (get == null) lua.PushNil(); else PushFunction(lua, get);
            if (set == null) lua.PushNil(); else PushFunction(lua, set);
            Invoke(lua, 4, 0);
        }

        public void RegConstant(string name, double d)
        {
            lua.RawGetInteger(LuaRegistry.Index, classRef);
            lua.PushString(name);
            LuaDLL.lua_pushnumber(L, d);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        /// <summary>The global (or dotted path) named name, pushed; false when it is not of the type.</summary>
        bool PushPath(string name, LuaType type)
        {
            PushHelper(lua, "getpath");
            lua.PushString(name);
            Invoke(lua, 1, 1);
            if (lua.Type(-1) == type) return true;
            lua.Pop(1);
            return false;
        }

        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            if (PushPath(name, LuaType.Function)) return new LuaFunction(lua, lua.Ref(LuaRegistry.Index));
            if (beLogMiss) UnityEngine.Debug.LogWarning("Lua function " + name + " not exists");
            return null;
        }

        /// <summary>Runs the chunk and returns its results; a Lua error throws a LuaException.</summary>
        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            int top = lua.GetTop();
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(message);
            }
            Invoke(lua, 0, -1);
            return Results(lua, top);
        }

        /// <summary>The values above top as C# values, popped.</summary>
        internal static object[] Results(Lua lua, int top)
        {
            object[] results = new object[lua.GetTop() - top];
            for (int i = 0; i < results.Length; i++) results[i] = ToLua.ToVarObject(lua.Handle, top + 1 + i);
            lua.SetTop(top);
            return results;
        }

        public int LuaGetTop() { return lua.GetTop(); }
        public void LuaSetTop(int newTop) { lua.SetTop(newTop); }
        public void LuaPop(int amount) { lua.Pop(amount); }
        public void LuaPushInteger(long n) { lua.PushInteger(n); }
        public void LuaRawSetI(int tableIndex, long index) { lua.RawSetInteger(tableIndex, index); }
        public void LuaRawGetI(int tableIndex, long index) { lua.RawGetInteger(tableIndex, index); }
        public void Push(object o) { ToLua.Push(lua.Handle, o); }

        public void Dispose()
        {
            if (LuaException.L == lua.Handle) LuaException.L = IntPtr.Zero;
            lua.Close();
        }
    }

    /// <summary>A reference to a Lua value in the registry.</summary>
    public abstract class LuaBaseRef : IDisposable
    {
        internal readonly Lua lua;
        internal int reference;

        protected LuaBaseRef(Lua lua, int reference)
        {
            this.lua = lua.MainThread;
            this.reference = reference;
        }

        internal void PushSelf(Lua target) { target.RawGetInteger(LuaRegistry.Index, reference); }

        public void Dispose()
        {
            if (reference > 0) lua.Unref(LuaRegistry.Index, reference);
            reference = -1;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(Lua lua, int reference) : base(lua, reference) { }

        /// <summary>Calls the function under pcall with the arguments and returns its results.</summary>
        public object[] Call(params object[] args)
        {
            int top = lua.GetTop();
            try
            {
                PushSelf(lua);
                foreach (object arg in args) ToLua.Push(lua.Handle, arg);
                LuaState.Invoke(lua, args.Length, -1);
                return LuaState.Results(lua, top);
            }
            finally
            {
                lua.SetTop(top);
            }
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(Lua lua, int reference) : base(lua, reference) { }

        /// <summary>
        /// Get-only in this stub, unlike the ToLua LuaTable, whose string and integer indexers also
        /// set values.
        /// </summary>
        public object this[string key] { get { return Get(() => { lua.PushString(key); return lua.RawGet(-2); }); } }

        public object this[int key] { get { return Get(() => lua.RawGetInteger(-1, key)); } }

        object Get(Func<LuaType> fetch)
        {
            int top = lua.GetTop();
            PushSelf(lua);
            fetch();
            object o = ToLua.ToVarObject(lua.Handle, -1);
            lua.SetTop(top);
            return o;
        }
    }
}
