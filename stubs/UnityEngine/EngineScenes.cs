// Stands in for Unity's scene loading (stand-in only): scenes are builders that the host registers by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static partial class Engine
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static string pendingScene;
        static bool loading;
        static readonly List<AsyncOperation> pendingAsync = new List<AsyncOperation>();

        /// <summary>Name of the scene loaded last (SceneManager.GetActiveScene().name).</summary>
        public static string ActiveSceneName { get; private set; } = "";

        /// <summary>Registers (or replaces) the builder of a scene; its build index is its registration order.</summary>
        public static void RegisterScene(string name, Action builder)
        {
            int i = scenes.FindIndex(s => s.Key == name);
            var entry = new KeyValuePair<string, Action>(name, builder);
            if (i >= 0) scenes[i] = entry; else scenes.Add(entry);
        }
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.Key == name);
        static void CheckScene(string name)
        {
            if (SceneIndex(name) < 0)
                throw new ArgumentException($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
        }

        /// <summary>Inside a frame the load happens at the end of that frame (as Unity does); outside, at once.</summary>
        internal static void RequestLoad(string name)
        {
            CheckScene(name);
            if (inFrame || loading) pendingScene = name; else LoadNow(name);
        }
        internal static AsyncOperation RequestLoadAsync(string name)
        {
            CheckScene(name);
            var op = new AsyncOperation { sceneName = name };
            pendingAsync.Add(op);
            return op;
        }

        /// <summary>Destroys the current scene's objects (not DontDestroyOnLoad ones) and builds the named scene.
        /// Awake/OnEnable of what the builder makes run after it returns; Start at the next frame.</summary>
        public static void LoadNow(string name)
        {
            CheckScene(name);
            foreach (var g in gameObjects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.dontDestroyOnLoad) DestroyNow(g);
            pendingDestroys.RemoveAll(d => d.Key.destroyed);
            ActiveSceneName = name;
            Time.s_levelLoadTime = Time.s_time;
            loading = true;
            BeginDefer();
            try { scenes[SceneIndex(name)].Value(); }
            finally { EndDefer(); loading = false; }
        }

        static void SceneEndOfFrame()
        {
            foreach (var op in pendingAsync.ToArray())
            {
                if (!op.allowSceneActivation) { op.m_progress = 0.9f; continue; }
                pendingAsync.Remove(op);
                LoadNow(op.sceneName);
                op.Complete();
            }
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }
        }

        static void ResetScenes()
        {
            pendingScene = null;
            loading = false;
            pendingAsync.Clear();
            ActiveSceneName = "";
        }
    }
}
