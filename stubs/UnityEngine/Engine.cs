// Stand-in for Unity's player loop, for the host program: registered scenes (build index = order),
// scene loads, Awake/Start/Update, Invoke and coroutines on scaled time, end-of-frame Destroy.
// No physics or rendering runs; the host passes on taps, keys and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal long afterFrame;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static double time;
        internal static long frame;
        internal static int loadedLevel = -1, pendingScene = -1;
        internal static AsyncOperation loading;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static bool building;

        /// <summary>Set by Application.Quit: the host ends.</summary>
        public static bool quit;
        public static Vector3 mousePosition;
        /// <summary>Errors logged since the last Reset, script exceptions among them.</summary>
        public static readonly List<string> errors = new List<string>();

        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        public static string loadedScene => loadedLevel < 0 ? null : scenes[loadedLevel].name;

        /// <summary>Holds the key down for the next frame.</summary>
        public static void Press(KeyCode key) => nextKeys.Add(key);

        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed);

        /// <summary>Destroys everything, kept objects too, and sets time back, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); errors.Clear();
            time = 0; frame = 0; loadedLevel = pendingScene = -1; loading = null; quit = false;
            Time.timeScale = 1; AudioListener.pause = false;
        }

        /// <summary>Runs one frame of the given unscaled length.</summary>
        public static void Step(float seconds)
        {
            keys = nextKeys;
            nextKeys = new HashSet<KeyCode>();
            if (pendingScene >= 0) LoadScene();
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;

            for (bool more = true; more;)
            {
                more = false;
                foreach (MonoBehaviour b in behaviours.ToList())
                    if (!b.started && Runs(b)) { b.started = more = true; Guard(() => b.Call("Start", null)); }
            }
            // Only Start and Update run here. Unity also calls FixedUpdate, LateUpdate and OnGUI
            // each frame, but no script gets those calls from this loop.
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && Runs(b)) Guard(() => b.Call("Update", null));

            foreach (var inv in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Guard(() => inv.owner.Call(inv.method, null));
            }
            foreach (Coroutine c in coroutines.ToList())
                if (!c.stopped && c.afterFrame < frame && c.resumeAt <= time) Advance(c);

            foreach (Object o in destroyQueue.ToList())
            {
                destroyQueue.Remove(o);
                DestroyNow(o);
            }
            if (loading != null && !loading.isDone)
            {
                // A load here always takes two seconds of unscaled frames, whatever the scene:
                // each frame adds seconds / 2 to progress, so 60 frames of 1/30 s. In Unity the
                // time depends on what the scene holds.
                loading.progress = Math.Min(1f, loading.progress + seconds / 2f);
                if (loading.progress >= 1) { loading.isDone = true; pendingScene = loading.scene; }
            }
            frame++;
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void LoadScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            loadedLevel = index;
            foreach (GameObject go in objects.ToList()) AwakeOwn(go);
        }

        static void AwakeOwn(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken) { b.awoken = true; Guard(() => b.Call("Awake", null)); }
        }

        // Awake runs when an object is first active: at once outside a scene builder.
        internal static void AwakeActive(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            AwakeOwn(go);
            foreach (Transform child in go.transform.children.ToList()) AwakeActive(child.gameObject);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour b) behaviours.Add(b);
        }

        internal static void Disable(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.awoken && b.enabled) Guard(() => b.Call("OnDisable", null));
            foreach (Transform child in go.transform.children.ToList()) Disable(child.gameObject);
        }

        // A coroutine stops when its object is deactivated.
        internal static void StopInactive()
        {
            foreach (Coroutine c in coroutines.Where(c => !c.owner.gameObject.activeInHierarchy).ToList()) Stop(c);
        }

        internal static void Stop(Coroutine c)
        {
            c.stopped = true;
            coroutines.Remove(c);
        }

        /// <summary>
        /// Unlike Unity, which calls OnDisable and OnDestroy on the scripts it destroys, this
        /// removes objects and components without calling any script method.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.parent = null;
                objects.Remove(go);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b)
                {
                    behaviours.Remove(b);
                    invokes.RemoveAll(i => i.owner == b);
                    foreach (Coroutine r in coroutines.Where(r => r.owner == b).ToList()) Stop(r);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        // Runs a coroutine to its next yield: WaitForSeconds counts scaled time, anything else waits a frame.
        static void Advance(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more || c.stopped) { Stop(c); return; }
            c.afterFrame = frame;
            // Any other yield value, a yielded Coroutine among them, waits just one frame here; in
            // Unity a yielded coroutine waits until that coroutine finishes.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        // As in Unity, an inactive object gets no message; a receiver that throws still received it.
        internal static void Send(GameObject go, string method, object value)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.Method(method) != null) { received = true; Guard(() => b.Call(method, value)); }
            if (!received) Debug.LogError("SendMessage " + method + " has no receiver on " + go.name + "!");
        }

        // Like Unity, a script's exception is logged and the frame goes on.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
        }
    }
}
