// Stand-in for Unity's player loop, scene loading, Time and Input. Engine is not Unity's: it is
// how the start (example/) and the tests drive the stand-in, one frame a call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int pendingScene = -1, activeScene = -1, frameCount;
        internal static double now;
        internal static bool loading;

        // The start registers the code that builds each build scene.
        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        // The key goes down in the next frame.
        public static void PressKey(KeyCode key) => keysNext.Add(key);

        // One frame of the player loop: a pending scene load, Starts, Updates, due coroutines and
        // end-of-frame destroys.
        public static void Frame()
        {
            frameCount++;
            if (pendingScene >= 0)
                LoadPending();
            // deltaTime here is a fixed 1/60 second times timeScale, while Unity measures the real
            // time of each frame.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            now += Time.deltaTime;
            keysDown.Clear();
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
            foreach (var mb in Live())
                if (!mb.started)
                {
                    mb.started = true;
                    mb.Send("Start");
                }
            // This frame sends only Start and Update to scripts, while Unity's loop also sends
            // FixedUpdate and LateUpdate every frame.
            foreach (var mb in Live())
                if (mb.started)
                    mb.Send("Update");
            foreach (var c in routines.ToArray())
                if (c.Due)
                    c.Step();
            routines.RemoveAll(c => c.done);
            foreach (var o in toDestroy.ToArray())
                DestroyNow(o);
            toDestroy.Clear();
        }

        // Ends the run: every object is destroyed, prefs, time and keys are cleared.
        public static void Reset()
        {
            foreach (var go in roots.ToArray())
                DestroyNow(go);
            routines.Clear();
            toDestroy.Clear();
            PlayerPrefs.prefs.Clear();
            keysNext.Clear();
            keysDown.Clear();
            pendingScene = activeScene = -1;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            QualitySettings.level = QualitySettings.defaultLevel;
        }

        static MonoBehaviour[] Live() => scripts.Where(mb => mb.enabled && mb.gameObject.activeInHierarchy).ToArray();

        static void LoadPending()
        {
            foreach (var go in roots.Where(r => !r.kept).ToArray())
                DestroyNow(go);
            activeScene = pendingScene;
            pendingScene = -1;
            var before = roots.ToList();
            loading = true;
            try
            {
                // A build index with no registered builder throws here, after the old roots have
                // already been destroyed. Unity instead logs an error and keeps the current scene.
                scenes[activeScene]();
            }
            finally
            {
                loading = false;
            }
            foreach (var go in roots.Except(before).ToArray())
                if (go.activeSelf)
                    Propagate(go, true);
        }

        // Awake once, then OnEnable, as a component becomes active.
        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                mb.Send("Awake");
            }
            if (c is Behaviour b && b.enabled && b.gameObject.activeInHierarchy)
                b.OnBecameEnabled();
        }

        // An object turned on or off in the hierarchy, with its active children.
        internal static void Propagate(GameObject go, bool on)
        {
            foreach (var c in go.components.ToArray())
            {
                if (on)
                    Wake(c);
                else
                {
                    if (c is Behaviour b && b.enabled)
                        b.OnBecameDisabled();
                    if (c is MonoBehaviour mb)
                        mb.StopAllCoroutines();
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf)
                    Propagate(child.gameObject, on);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                    Propagate(go, false);
                MarkDestroyed(go);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else
                o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                    scripts.Remove(mb);
            }
            foreach (var child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // Takes effect at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
    }
}
