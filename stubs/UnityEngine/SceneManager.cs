// Stands in for Unity's scene loading: a load removes the current scene's objects, makes the index
// active and raises sceneLoaded, where the host builds that scene; its objects wake after that.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static bool loading;
        static Scene active;
        static int? pending;
        static AsyncOperation operation;

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        /// <summary>progress rises to 0.9 over frames; the frame after, the scene loads and isDone.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) =>
            operation = new AsyncOperation { index = sceneBuildIndex };

        internal static void Advance()
        {
            if (operation != null && operation.progress < 0.9f)
                operation.progress = Math.Min(0.9f, operation.progress + 0.225f);
            else if (operation != null)
            {
                pending = operation.index;
                operation.isDone = true;
                operation = null;
            }
            if (pending is int index)
            {
                pending = null;
                foreach (var g in Engine.objects.ToList()) Engine.Remove(g);
                active = new Scene { buildIndex = index };
                loading = true;
                sceneLoaded?.Invoke(active, LoadSceneMode.Single);
                loading = false;
                foreach (var g in Engine.objects.ToList())
                {
                    g.live = true;
                    if (g.activeSelf) g.Enable(true);
                }
            }
        }

        internal static void Reset()
        {
            sceneLoaded = null;
            active = default;
            pending = null;
            operation = null;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int index;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
