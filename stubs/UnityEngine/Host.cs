// Plain stand-in for the Unity engine: the host side (not Unity's API). It runs the frame loop that the
// engine would run (fixed 1/30 s frames), drives the mouse, registers assets, resets everything and ends the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene as the engine's player loop would: each Frame advances a fixed 1/30 s and
    /// calls Start, FixedUpdate, a 2D physics step, Update, coroutines, due Invoke calls,
    /// LateUpdate and queued destroys, in that order. Lifecycle messages are found by reflection
    /// through Call, which caches each lookup by type, name and argument count, including misses.
    /// Clone copies a hierarchy with shallow component copies and then points their fields at the
    /// copies. Reset and Quit share Clear, which empties the shared lists and resets time, input,
    /// assets, physics and the random seed.
    /// </summary>
    public static class Host
    {
        internal sealed class Pending
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public readonly float time;
            public Pending(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>What the stand-ins were asked to do (ads, store, plug-ins, links), in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        internal static event Action OnReset;

        public static void Record(string call) { Calls.Add(call); }

        /// <summary>Runs one frame of 1/30 s.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            // Time comes only from the frame count, so FixedUpdate runs exactly once per frame
            // here, unlike Unity, which runs it zero or more times per frame on its own fixed
            // step.
            Time.time = (float)(Time.frameCount / 30.0);
            behaviours.RemoveAll(b => b.IsDead);
            List<MonoBehaviour> live = behaviours.ToList();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
                }
            foreach (MonoBehaviour mb in live) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
            Physics2D.Step();
            foreach (MonoBehaviour mb in live) if (mb.isActiveAndEnabled && mb.started) Call(mb, "Update");
            foreach (MonoBehaviour mb in live)
                for (int i = 0; i < mb.routines.Count && mb.go.activeInHierarchy && !mb.IsDead; i++)
                    if (!mb.routines[i].done && mb.routines[i].Ready) mb.routines[i].Step();
            foreach (Pending p in invokes.Where(p => p.time <= Time.time + 0.0001f).ToList())
            {
                invokes.Remove(p);
                if (!p.target.IsDead) Call(p.target, p.method);
            }
            foreach (MonoBehaviour mb in live) if (mb.isActiveAndEnabled && mb.started) Call(mb, "LateUpdate");
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 30); i++) Frame();
        }

        /// <summary>Presses the mouse (a phone touch) at a screen point and runs a frame.</summary>
        public static void Press(float x, float y) { Input.Set(new Vector3(x, y, 0), true); Frame(); }

        /// <summary>Moves the mouse to a screen point and runs a frame.</summary>
        public static void Move(float x, float y) { Input.Set(new Vector3(x, y, 0), Input.pressed); Frame(); }

        /// <summary>Releases the mouse and runs a frame.</summary>
        public static void Release() { Input.Set(Input.mousePosition, false); Frame(); }

        /// <summary>Registers an asset under a Resources path.</summary>
        public static void Register(string path, Object asset) { Resources.registered[path.ToLowerInvariant()] = asset; }

        /// <summary>Makes a placeholder object in the scene: it grows blank children and components when asked.</summary>
        public static GameObject Placeholder(string name, Transform parent = null)
        {
            var go = new GameObject(name) { placeholder = true };
            if (parent != null) go.transform.SetParent(parent);
            return go;
        }

        /// <summary>Makes a placeholder prefab (an asset, outside the scene) and registers it under a Resources path.</summary>
        public static GameObject Prefab(string path)
        {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true) { placeholder = true };
            Register(path, go);
            return go;
        }

        /// <summary>Resets everything: objects, tweens, pages, PlayerPrefs, assets and recorded calls.</summary>
        public static void Reset()
        {
            Clear();
            PlayerPrefs.DeleteAll();
        }

        /// <summary>Ends the application as Unity does on quit: PlayerPrefs are written to disk, and nothing else is kept.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Clear();
        }

        private static void Clear()
        {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            Calls.Clear();
            Time.frameCount = 0;
            Time.time = 0;
            Input.Set(Vector3.zero, false);
            Input.EndFrame();
            Resources.registered.Clear();
            Resources.cache.Clear();
            PlayerPrefs.Forget();
            Physics2D.touching.Clear();
            Physics2D.all.Clear();
            // The generator restarts at seed 0, so random picks repeat after every Reset or Quit,
            // unlike Unity, whose generator starts from a different seed each run.
            Random.Seed(0);
            OnReset?.Invoke();
        }

        internal static List<Transform> Walk(Transform t)
        {
            var list = new List<Transform>();
            Collect(t, list);
            return list;
        }

        private static void Collect(Transform t, List<Transform> list)
        {
            list.Add(t);
            foreach (Transform c in t.children) Collect(c, list);
        }

        internal static List<Transform> SceneTransforms()
        {
            var list = new List<Transform>();
            foreach (GameObject r in roots) Collect(r.transform, list);
            return list;
        }

        internal static object Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            behaviours.Add(mb);
            Call(mb, "Awake");
            if (mb.enabled && !mb.IsDead) Call(mb, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Transform t in Walk(go.transform))
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.awoken) Awaken(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Transform t in Walk(go.transform))
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    mb.routines.Clear();
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is Component c)
            {
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            var go = o as GameObject;
            o.destroyed = true;
            if (go is null) return;
            go.transform.SetParentRaw(null);
            roots.Remove(go);
            foreach (Transform t in Walk(go.transform))
            {
                t.gameObject.destroyed = true;
                foreach (Component comp in t.gameObject.components) comp.destroyed = true;
            }
        }

        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name)
            {
                active = source.active, tag = source.tag, layer = source.layer, placeholder = source.placeholder
            };
            map[source] = copy;
            Transform sourceTransform = source.transform, copyTransform = copy.transform;
            map[sourceTransform] = copyTransform;
            if (parent != null) copyTransform.SetParentRaw(parent);
            copyTransform.localPosition = sourceTransform.localPosition;
            copyTransform.localRotation = sourceTransform.localRotation;
            copyTransform.localScale = sourceTransform.localScale;
            var sourceRect = (RectTransform)sourceTransform;
            var copyRect = (RectTransform)copyTransform;
            copyRect.sizeDelta = sourceRect.sizeDelta;
            copyRect.offsetMax = sourceRect.offsetMax;
            copyRect.offsetMin = sourceRect.offsetMin;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var componentCopy = (Component)c.ShallowCopy();
                componentCopy.go = copy;
                if (componentCopy is MonoBehaviour mb) ResetBehaviour(mb);
                copy.components.Add(componentCopy);
                if (componentCopy is BoxCollider2D box) Physics2D.all.Add(box);
                map[c] = componentCopy;
            }
            foreach (Transform child in sourceTransform.children) CloneTree(child.gameObject, copyTransform, map);
            return copy;
        }

        private static void ResetBehaviour(MonoBehaviour mb)
        {
            mb.awoken = false;
            mb.started = false;
            mb.routines = new List<Coroutine>();
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Host).Assembly) continue;
                    // UnityEvent fields get a fresh empty event of the same type, so a clone keeps
                    // none of the source's listeners, unlike Unity's Instantiate, which copies
                    // persistent listeners set in the Inspector.
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (v is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    else if (v is IList list && !(v is Array))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object item in list) copy.Add(item is Object io && map.TryGetValue(io, out Object m2) ? m2 : item);
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
