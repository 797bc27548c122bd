// Plain stand-in for the Unity engine: objects, game objects, components, transforms and behaviours.
// Just enough for the game's scripts to run as they would in the engine; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsDead { get { return destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDead, bNull = b is null || b.IsDead;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object exists) { return !(exists is null) && !exists.IsDead; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDead; }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Gives only the name here, while Unity's ToString also adds the type name in parentheses.
        /// </summary>
        public override string ToString() { return name; }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { if (!(obj is null)) Host.destroyQueue.Add(obj); }

        /// <summary>
        /// Does nothing in this stub, whereas in Unity it keeps the root object alive when a new
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            GameObject copy = Host.Clone(source);
            if (original is Component oc) return (T)(Object)copy.components[source.components.IndexOf(oc)];
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        internal bool placeholder;
        private readonly RectTransform rectTransform;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            asset = asAsset;
            rectTransform = new RectTransform();
            rectTransform.go = this;
            components.Add(rectTransform);
            if (!asAsset) Host.roots.Add(this);
        }

        public Transform transform { get { return rectTransform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = rectTransform.parent;
                return p == null ? !asset : p.gameObject.activeInHierarchy;
            }
        }

        internal bool IsPlaceholder
        {
            get { return placeholder || (rectTransform.parent != null && rectTransform.parent.gameObject.IsPlaceholder); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (!was && now) Host.Activate(this);
            else if (was && !now) Host.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is BoxCollider2D box) Physics2D.all.Add(box);
            if (c is MonoBehaviour mb && activeInHierarchy) Host.Awaken(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            // On a placeholder object, or one under a placeholder, a missing non-abstract
            // component is created and returned here; Unity's GetComponent returns null instead.
            if (IsPlaceholder && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            foreach (Transform t in Host.Walk(transform))
                if (t.gameObject.activeInHierarchy || !activeInHierarchy)
                    found.AddRange(t.gameObject.components.OfType<T>());
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour) Host.Call(c, methodName, value == null ? new object[0] : new[] { value });
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (Transform t in Host.SceneTransforms())
            {
                if (t.name != parts[0] || !t.gameObject.activeInHierarchy) continue;
                Transform found = t;
                for (int i = 1; i < parts.Length && found != null; i++) found = found.Child(parts[i]);
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        internal override bool IsDead { get { return destroyed || go is null || go.destroyed; } }

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName, object value = null) { go.SendMessage(methodName, value); }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                if (parentTransform == null) return s;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
            }
        }

        /// <summary>
        /// The world position adds the parent's position and scaled local position but ignores
        /// parent rotation, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPosition;
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale, l = localPosition;
                return new Vector3(p.x + s.x * l.x, p.y + s.y * l.y, p.z + s.z * l.z);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
                localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }

        /// <summary>
        /// Gives the local rotation as is, while Unity combines every parent's rotation into a
        /// world rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        private static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }

        public void SetParent(Transform p)
        {
            if (p == parentTransform) return;
            Vector3 world = position, scale = lossyScale;
            bool was = go.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Host.roots.Remove(go);
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
                Vector3 ps = p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            else if (!go.asset) Host.roots.Add(go);
            position = world;
            bool now = go.activeInHierarchy;
            if (!was && now) Host.Activate(go);
            else if (was && !now) Host.Deactivate(go);
        }

        public void SetAsLastSibling()
        {
            List<Transform> list = parentTransform != null ? parentTransform.children : null;
            if (list == null) { Host.roots.Remove(go); Host.roots.Add(go); return; }
            list.Remove(this);
            list.Add(this);
        }

        internal void SetParentRaw(Transform p)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Host.roots.Remove(go);
            parentTransform = p;
            if (p != null) p.children.Add(this);
        }

        internal Transform Child(string childName)
        {
            foreach (Transform c in children) if (c.name == childName && !c.IsDead) return c;
            return null;
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.Child(part);
                // Under a placeholder, a missing child is made as a new empty object here, unlike
                // Unity's Transform.Find, which returns null.
                if (next == null && t.gameObject.IsPlaceholder)
                {
                    var blank = new GameObject(part);
                    blank.transform.SetParent(t);
                    blank.transform.localPosition = Vector3.zero;
                    blank.transform.localScale = Vector3.one;
                    next = blank.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Maps straight to localPosition, whereas Unity measures it from the anchor reference
        /// point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        /// <summary>
        /// sizeDelta, offsetMax and offsetMin are separate stored values here; in Unity they derive
        /// from the anchors and rect, so setting one changes the others.
        /// </summary>
        public Vector2 sizeDelta { get; set; }
        public Vector2 offsetMax { get; set; }
        public Vector2 offsetMin { get; set; }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point minus the rect's world position, divided by its scale.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.position, s = rect.lossyScale;
            // The camera is ignored and the result is always true; Unity projects through the
            // camera and returns false when the point misses the rect's plane.
            localPoint = new Vector2(s.x == 0 ? 0 : (screenPoint.x - p.x) / s.x, s.y == 0 ? 0 : (screenPoint.y - p.y) / s.y);
            return true;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && go.activeInHierarchy)
                    Host.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return isEnabled && !IsDead && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            routines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName)); }

        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Pending(this, methodName, Time.time + time)); }

        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(p => p.target == this && p.method == methodName); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// Lacks Unity's members such as isDone and progress, and Coroutine.Step sets no wait for it.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private float resumeAt;
        private Coroutine waitFor;
        internal int lastFrame = -1;
        internal bool done;

        internal Coroutine(IEnumerator routine) { if (routine != null) stack.Push(routine); }

        internal bool Ready { get { return (waitFor == null || waitFor.done) && Time.time >= resumeAt - 0.0001f && lastFrame != Time.frameCount; } }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                else if (y is Coroutine c) waitFor = c;
                return;
            }
            done = true;
        }
    }
}
