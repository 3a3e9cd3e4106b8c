// Stand-in for Unity's player loop: Awake/OnEnable/Start/Update/LateUpdate, coroutines, Invoke,
// deferred Destroy and scene loads, stepped frame by frame by Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending { public MonoBehaviour owner; public string method; public float at, rate; public Action action; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> behaviours = new List<Component>();
        internal static readonly HashSet<Component> started = new HashSet<Component>();
        internal static readonly HashSet<Component> awoken = new HashSet<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static string sceneToLoad;
        internal static bool quit;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs the given number of frames; false when Application.Quit was called in them.</summary>
        public static bool Step(int frames = 1)
        {
            // Quit ends only the Step in progress: a later Step clears the flag and runs frames
            // again, whereas Unity's player would have closed.
            quit = false;
            for (int f = 0; f < frames && !quit; f++)
            {
                Time.Advance();
                foreach (var b in Live()) if (!started.Contains(b) && Runs(b)) { started.Add(b); StartMethod(b); }
                foreach (var b in Live()) if (started.Contains(b) && Runs(b)) Call(b, "Update", null);
                foreach (var p in invokes.Where(p => p.at <= Time.time).ToArray())
                {
                    if (p.rate > 0f) p.at += p.rate; else invokes.Remove(p);
                    if (p.action != null) p.action();
                    else if (p.owner) Call(p.owner, p.method, null);
                }
                Resume();
                // Physics steps once a frame, by that frame's deltaTime, after Update, invokes and
                // coroutines; Unity instead steps physics in fixed-length steps before Update,
                // sometimes several or none in one frame.
                Physics2D.Simulate(Time.deltaTime);
                foreach (var b in Live()) if (started.Contains(b) && Runs(b)) Call(b, "LateUpdate", null);
                EndOfFrame();
            }
            return !quit;
        }

        static Component[] Live() => behaviours.Where(b => !b.destroyed).ToArray();
        static bool Runs(Component b) => b is Behaviour be && be.enabled && b.gameObject.activeInHierarchy;

        static void StartMethod(Component b)
        {
            var m = Method(b.GetType(), "Start");
            if (m == null) return;
            var r = m.Invoke(b, null);
            if (r is IEnumerator e && b is MonoBehaviour mb) Start(mb, e, null);
        }

        internal static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in objects.ToArray()) if (go.transform.parent == null && !go.kept) DestroyNow(go);
                SceneManagement.SceneManager.Loaded(name);
            }
        }

        internal static void Later(float delay, Action action) => invokes.Add(new Pending { at = Time.time + delay, rate = -1f, action = action });
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
            => invokes.Add(new Pending { owner = owner, method = method, at = Time.time + delay, rate = rate });

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static object Call(Component c, string name, object arg)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
        internal static void Call(GameObject go, string name, object arg)
        {
            foreach (var c in go.components.ToArray()) if (!c.destroyed && c is MonoBehaviour) Call(c, name, arg);
        }

        internal static void Added(Component c)
        {
            if (!(c is Behaviour)) return;
            behaviours.Add(c);
            if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.destroyed) return;
            if (awoken.Add(c)) Call(c, "Awake", null);
            if (!c.destroyed && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is Behaviour b) || c.destroyed) continue;
                if (nowActive) Wake(c);
                else
                {
                    if (b.enabled && awoken.Contains(c)) Call(c, "OnDisable", null);
                    if (c is MonoBehaviour mb) Stop(r => r.owner == mb);
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool wasActive = go.activeInHierarchy;
                foreach (var c in go.components.ToArray().Reverse()) Remove(c, wasActive);
                go.destroyed = true;
                go.transform.SetParent(null);
                objects.Remove(go);
            }
            else if (o is Component c) { Remove(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void Remove(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is Behaviour b && awoken.Contains(c))
            {
                if (active && b.enabled) Call(c, "OnDisable", null);
                Call(c, "OnDestroy", null);
            }
            if (c is MonoBehaviour mb) { Stop(r => r.owner == mb); invokes.RemoveAll(i => i.owner == mb); }
            c.destroyed = true;
            behaviours.Remove(c);
            started.Remove(c);
            awoken.Remove(c);
        }

        internal static void MakeRect(GameObject go)
        {
            var old = go.transform;
            var rect = new RectTransform { gameObject = go };
            rect.CopyFrom(old);
            go.components[0] = rect;
        }

        // Coroutines
        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            var c = new Coroutine { owner = owner, root = routine, method = method };
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (var c in coroutines.Where(x => match(x)).ToArray()) { c.done = true; coroutines.Remove(c); }
        }

        static void Resume()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                if (Waiting(c)) continue;
                Advance(c);
            }
        }

        static bool Waiting(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _: return Time.time < c.until;
                case Coroutine inner: return !inner.done;
                // A WWW finishes on the spot here, so a coroutine that yields one runs on in the
                // same Resume; in Unity the coroutine waits until the download is done.
                case WWW www: www.Finish(); return false;
                default: return false;
            }
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.stack.Clear(); break; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = top.Current;
                c.wait = y;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                else if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }
    }
}
