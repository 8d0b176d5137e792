// Stand-in for the Unity engine's scene manager. Scenes are not written: the host makes what each
// scene holds when it is loaded (sceneLoaded).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        // A scene loaded in Single mode replaces the objects of the one before.
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (GameObject go in Host.objects.ToArray()) Object.Destroy(go);
            active = new Scene { name = name };
            sceneLoaded?.Invoke(active, mode);
        }

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation { scene = name, mode = mode };
            pending.Add(op);
            return op;
        }

        // At each frame step, the loads whose activation is allowed take place.
        internal static void ActivatePending()
        {
            foreach (AsyncOperation op in pending.FindAll(op => op.allowSceneActivation))
            {
                pending.Remove(op);
                LoadScene(op.scene, op.mode);
                op.isDone = true;
            }
        }

        internal static void Clear()
        {
            active = default;
            pending.Clear();
            sceneLoaded = null;
        }
    }
}
