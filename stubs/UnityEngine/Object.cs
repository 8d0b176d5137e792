// Stand-in for the Unity engine: objects, components, messages and the host's frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    public class Object
    {
        internal bool destroyed;
        public HideFlags hideFlags;

        // As in the engine, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b) => (object)a == null ? !b : (object)b == null ? !a : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destruction happens at once here, with OnDisable and OnDestroy sent during the call,
        /// whereas Unity delays the actual destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                foreach (Component c in go.components.ToArray()) Destroy(c);
                Host.objects.Remove(go);
            }
            else if (o is Component c)
            {
                Host.Send(c, "OnDisable");
                Host.Send(c, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            Host.Send(c, "Awake");
            Host.Send(c, "OnEnable");
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().ToString() == type);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Host.coroutines.Add(new Host.Coroutine { owner = this, routine = routine });
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        internal SceneManagement.LoadSceneMode mode;
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    // The host's part: the program that stands for the engine's player loop.
    public static class Host
    {
        internal class Coroutine { public MonoBehaviour owner; public IEnumerator routine; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // One frame: scene activation, Start, FixedUpdate (fixedUpdates times), Update, coroutines
        // waiting on null or a finished load, OnPostRender, OnGUI, then end-of-frame coroutines.
        public static void Step(float unscaledDeltaTime, int fixedUpdates = 1)
        {
            Time.unscaledDeltaTime = unscaledDeltaTime;
            SceneManagement.SceneManager.ActivatePending();
            foreach (Component c in Live().Where(c => c && !c.started))
            {
                c.started = true;
                Send(c, "Start");
            }
            List<Component> frame = Live().FindAll(c => c.started);
            // The caller sets how many FixedUpdates run, whereas Unity works the count out from
            // the elapsed time and the fixed timestep.
            for (int i = 0; i < fixedUpdates; i++) SendAll(frame, "FixedUpdate");
            SendAll(frame, "Update");
            ResumeAll(y => y == null || y is AsyncOperation op && op.isDone);
            // Every started component gets OnPostRender here, whereas Unity sends it only to
            // scripts on a camera.
            SendAll(frame, "OnPostRender");
            GUI.drawn.Clear();
            // OnGUI runs once a frame here, whereas Unity can call it several times a frame, once
            // for each GUI event such as layout and repaint.
            SendAll(frame, "OnGUI");
            ResumeAll(y => y is WaitForEndOfFrame);
        }

        // Clears all that the engine holds, for a new run.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
            coroutines.Clear();
            AndroidJavaObject.answers.Clear();
            SceneManagement.SceneManager.Clear();
            Application.platform = default;
            Screen.SetResolution(1920, 1080, false);
            Graphics.draws.Clear();
            RenderTexture.held.Clear();
            GUI.drawn.Clear();
        }

        static List<Component> Live() => objects.SelectMany(go => go.components).ToList();

        static void SendAll(List<Component> components, string message)
        {
            foreach (Component c in components)
                if (c) Send(c, message);
        }

        // Messages are found by name on the most derived type that declares them, private ones too.
        internal static void Send(Component c, string message)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        static void ResumeAll(Func<object, bool> ready)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (!co.owner || ready(co.routine.Current) && !co.routine.MoveNext()) coroutines.Remove(co);
        }
    }
}
