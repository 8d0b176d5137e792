// Stand-in for the Unity engine's Java bridge: each call is answered by what the host registered
// for the Java class and member; a call that nothing answers throws, as a missing Java method does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // Keyed "class.member"; set by the host.
        public static readonly Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        object Answer(string member, object[] args)
        {
            if (!answers.TryGetValue(className + "." + member, out var answer))
                throw new InvalidOperationException("No Java member " + className + "." + member);
            return answer(args);
        }

        public T Call<T>(string method, params object[] args) => (T)Answer(method, args);
        public void CallStatic(string method, params object[] args) => Answer(method, args);
        public T GetStatic<T>(string field) => (T)Answer(field, null);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
