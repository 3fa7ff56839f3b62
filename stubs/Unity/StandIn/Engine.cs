// The stand-in engine's loop (Unity engine stand-in): holds every live GameObject, sends the life cycle
// messages (Awake, OnEnable, Start before the first Update, Update, LateUpdate, OnDisable, OnDestroy),
// runs coroutines, advances Time a fixed step per frame, destroys at the end of a frame
// and loads scenes through the table the host program (the player) sets in SceneBuilder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.StandIn
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static List<Component> loadingComponents;

        /// <summary>Seconds of game time one frame advances.</summary>
        public static float Step = 1f / 30f;

        /// <summary>Raised once a frame after LateUpdate (tweens advance here).</summary>
        public static event Action OnFrame;

        /// <summary>Set by the host: builds the named scene's root objects; false when the scene is unknown.</summary>
        public static Func<string, bool> SceneBuilder;

        /// <summary>Every exception a message or coroutine threw (also printed, as Unity logs them).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string ActiveScene { get; internal set; } = "";

        internal static string BuildingScene { get; private set; } = "";

        internal static readonly List<string> LoadedScenes = new List<string>();

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (loadingComponents != null) go.isSceneObject = true;
        }

        public static IEnumerable<GameObject> AllObjects() => objects.Where(o => !o.destroyed).ToList();

        public static IEnumerable<GameObject> Roots() => AllObjects().Where(o => o.transform.parent == null);

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root)
        {
            foreach (Component c in root.components.ToList())
                if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
            foreach (Transform child in root.transform.children.ToList())
                foreach (MonoBehaviour mb in Behaviours(child.gameObject)) yield return mb;
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            if (loadingComponents != null) { loadingComponents.Add(mb); return; }
            if (mb.gameObject.activeInHierarchy) Activate(mb);
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Lifecycle.Send(mb, "Awake");
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            }
            if (mb.enabled && !mb.enabledSent)
            {
                mb.enabledSent = true;
                Lifecycle.Send(mb, "OnEnable");
            }
        }

        internal static void Deactivate(MonoBehaviour mb, bool objectInactive = true)
        {
            if (mb.enabledSent)
            {
                mb.enabledSent = false;
                Lifecycle.Send(mb, "OnDisable");
            }
            if (objectInactive) Coroutines.StopAll(mb);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (loadingComponents != null) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (MonoBehaviour mb in Behaviours(go))
            {
                if (now) { if (mb.gameObject.activeInHierarchy) Activate(mb); }
                else Deactivate(mb);
            }
        }

        // ---- frames ----

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void Frame()
        {
            Time.Advance(Step);
            Input.BeginFrame();
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Lifecycle.Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.isActiveAndEnabled) Lifecycle.Send(mb, "Update");
            Coroutines.StepAll();
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.isActiveAndEnabled) Lifecycle.Send(mb, "LateUpdate");
            try { OnFrame?.Invoke(); }
            catch (Exception e) { Report(e); }
            RunDestroys();
            foreach (var entry in pendingScenes.ToList())
            {
                // a scene loaded with allowSceneActivation off waits at progress 0.9 until it is allowed
                if (entry.op != null && !entry.op.allowSceneActivation)
                {
                    entry.op.held = true;
                    continue;
                }
                pendingScenes.Remove(entry);
                LoadSceneNow(entry.name, entry.additive);
                if (entry.op != null) entry.op.isDone = true;
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.ToList();
        }

        internal static void Report(Exception e)
        {
            if (e is System.Reflection.TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e);
            Debug.LogError(e.ToString());
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add((obj, delay > 0 ? Time.time + delay : -1f));
        }

        static void RunDestroys()
        {
            var due = destroyQueue.Where(d => d.at <= Time.time).ToList();
            foreach (var d in due) destroyQueue.Remove(d);
            foreach (var d in due) DestroyNow(d.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject go:
                    foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                    foreach (Component c in go.components.ToList()) DestroyComponent(c);
                    go.transform.parent?.children.Remove(go.transform);
                    go.destroyed = true;
                    objects.Remove(go);
                    break;
                case Transform t:
                    DestroyNow(t.gameObject);
                    break;
                case Component comp:
                    DestroyComponent(comp);
                    comp.gameObject.components.Remove(comp);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.gameObject.activeInHierarchy) Deactivate(mb);
                Coroutines.StopAll(mb);
                if (mb.awoken) Lifecycle.Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- scenes ----

        static readonly List<(string name, bool additive, AsyncOperation op)> pendingScenes = new List<(string, bool, AsyncOperation)>();

        internal static void RequestScene(string name, bool additive, AsyncOperation op) => pendingScenes.Add((name, additive, op));

        /// <summary>Unloads the objects of the current scene (all but DontDestroyOnLoad ones) and builds the named one.</summary>
        public static bool LoadSceneNow(string name) => LoadSceneNow(name, false);

        /// <summary>Scene builders: these serialized references of c stay empty, as the scene file leaves them unset.</summary>
        public static void LeaveEmpty(Component c, params string[] fields) => Placeholders.LeaveEmpty(c, fields);

        internal static bool LoadSceneNow(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject root in Roots().Where(r => !r.keepOnLoad).ToList()) DestroyNow(root);
                destroyQueue.RemoveAll(d => d.obj.destroyed);
                LoadedScenes.Clear();
                ActiveScene = name;
            }
            LoadedScenes.Add(name);
            BuildingScene = name;
            loadingComponents = new List<Component>();
            bool found;
            try
            {
                found = SceneBuilder != null && SceneBuilder(name);
                // the editor message first (the game's own base binds its attributed fields there), then the
                // references still empty get what the scene file would have held
                var built = loadingComponents.ToList();
                foreach (Component c in built) Lifecycle.Send(c, "OnValidate");
                foreach (Component c in built) Placeholders.FillFields(c);
            }
            finally
            {
                var loaded = loadingComponents;
                loadingComponents = null;
                BuildingScene = ActiveScene;
                foreach (MonoBehaviour mb in loaded.OfType<MonoBehaviour>())
                    if (!mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
            }
            if (!found) Debug.LogError($"Scene '{name}' couldn't be loaded because it is not in the player's scene table");
            // sceneLoaded is raised here even when the scene table did not know the scene. In
            // Unity, an unknown scene only logs its error, loads nothing and raises no
            // sceneLoaded.
            SceneManagement.SceneManager.RaiseLoaded(name, additive);
            return found;
        }

        /// <summary>Removes every object and timer (a fresh engine, e.g. between tests).</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots().ToList()) DestroyNow(root);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            Coroutines.Clear();
            Errors.Clear();
            pendingScenes.Clear();
            LoadedScenes.Clear();
            ActiveScene = "";
            Time.Reset();
            Input.Reset();
        }
    }
}
