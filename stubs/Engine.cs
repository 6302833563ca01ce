// Stand-in for the Unity engine's player loop and its scene files, not the engine itself: the host
// registers the build's scenes in build order, each with the code that builds its objects, then
// runs frames and presses keys. No rendering and no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<KeyCode> pressed = new List<KeyCode>();
        internal static int activeScene = -1, pendingScene = -1, frame;
        internal static AsyncOperation loading;

        /// <summary>What Debug.Log, print and the stand-ins' own reports wrote, in order.</summary>
        public static readonly List<string> log = new List<string>();

        /// <summary>A clean engine: no objects, scenes, saved prefs or log, time at 0.</summary>
        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); scenes.Clear(); routines.Clear(); destroying.Clear(); pressed.Clear(); log.Clear();
            activeScene = pendingScene = -1; frame = 0; loading = null;
            Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1;
            PlayerPrefs.DeleteAll(); Screen.sleepTimeout = -2; AudioListener.volume = 1;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame();
        }

        public static void Frame(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
            foreach (var b in live)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale > 0)
                foreach (var b in live) if (Runs(b)) Call(b, "FixedUpdate");
            foreach (var b in live) if (Runs(b)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r) || r.frame >= frame || Time.now < r.due) continue;
                if (r.co == null) { routines.Remove(r); Call(r.owner, r.method); }
                else if (r.owner.gameObject.activeInHierarchy) Step(r);
                else routines.Remove(r);
            }
            foreach (var b in live) if (Runs(b)) Call(b, "LateUpdate");
            pressed.Clear();
            foreach (var go in destroying.ToList()) Remove(go);
            destroying.Clear();
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress = 0.9f;
                else if (loading.allowSceneActivation)
                {
                    Request(loading.scene, "index " + loading.scene);
                    loading.progress = 1; loading.isDone = true; loading = null;
                }
            }
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                foreach (var go in objects.Where(o => !o.Kept).ToList()) Remove(go);
                activeScene = next;
                scenes[next].build();
            }
        }

        static bool Runs(Behaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        internal static void Request(int index, string name)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pendingScene = index;
        }

        /// <summary>
        /// Removing an object sends no OnDisable or OnDestroy, unlike Unity, which calls them on
        /// destroyed scripts.
        /// </summary>
        static void Remove(GameObject go)
        {
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.co.MoveNext()) { routines.Remove(r); return; }
                // Any yielded value other than WaitForSeconds resumes on the next frame, unlike
                // Unity, where WaitForEndOfFrame or WaitForFixedUpdate wait for those points
                // instead.
                r.due = Time.now + (r.co.Current is WaitForSeconds w ? w.seconds : 0);
                r.frame = frame;
            }
            catch (Exception e) { routines.Remove(r); Debug.LogError(e.GetType().Name + ": " + e.Message); }
        }

        /// <summary>Calls a script's message by name, as Unity does; an exception is logged and the frame goes on.</summary>
        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { m?.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }

        internal static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine("  | " + line);
        }
    }

    class Routine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator co;
        internal double due;
        internal int frame = -1;
    }
}
