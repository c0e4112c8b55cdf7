// Stand-in for the engine's Android bridge. There is no device here: objects keep their class name
// and arguments, static fields are kept per class (the host sets SDK_INT), a call returning an
// object returns one naming the call, other calls return default, and every call is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Logs each call as text to calls and the debug log; statics share one dictionary keyed by
    /// class and field name, and an unset one reads as default or as an object named after it.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, object> statics = new Dictionary<string, object>();
        /// <summary>Every call made, in order, as logged.</summary>
        public static readonly List<string> calls = new List<string>();
        protected readonly string className;
        readonly string description;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            description = className + "(" + Describe(args) + ")";
        }

        AndroidJavaObject(string className, string description)
        {
            this.className = className;
            this.description = description;
        }

        static string Describe(object[] args) { return string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())); }

        public override string ToString() { return description; }

        public T Call<T>(string methodName, params object[] args) { return Invoke<T>(description, methodName, args); }
        public void Call(string methodName, params object[] args) { Invoke<object>(description, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Invoke<T>(className, methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke<object>(className, methodName, args); }

        static T Invoke<T>(string target, string methodName, object[] args)
        {
            string call = target + "." + methodName + "(" + Describe(args) + ")";
            lock (calls) calls.Add(call);
            Debug.Log("AndroidJavaObject " + call);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(typeof(T).Name, call);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            object value;
            lock (statics)
            {
                if (statics.TryGetValue(className + "." + fieldName, out value)) return (T)value;
            }
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className, className + "." + fieldName);
            return default(T);
        }

        public void SetStatic<T>(string fieldName, T value)
        {
            lock (statics) statics[className + "." + fieldName] = value;
        }

        /// <summary>
        /// Empty here, while Unity's Dispose releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public override string ToString() { return className; }
    }
}
