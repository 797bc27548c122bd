// Small working replacement for TinyTeam UI's page manager, written from the game's calls: one page object
// per page type, loaded from Resources under UIRoot's NormalRoot, FixedRoot or PopupRoot.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TinyTeam.UI
{
    public enum UIType { Normal, Fixed, PopUp }

    public enum UIMode { DoNothing }

    public enum UICollider { None }

    public abstract class TTUIPage
    {
        private static readonly Dictionary<Type, TTUIPage> pages = new Dictionary<Type, TTUIPage>();
        private static GameObject root;

        static TTUIPage() { Host.OnReset += () => { pages.Clear(); root = null; }; }

        public UIType type;
        public UIMode mode;
        public UICollider collider;
        public string uiPath = string.Empty;
        public GameObject gameObject;
        public Transform transform;
        private object pageData;

        public object data { get { return pageData; } }

        protected TTUIPage(UIType type, UIMode mod, UICollider col)
        {
            this.type = type;
            mode = mod;
            collider = col;
        }

        public virtual void Awake(GameObject go) { }

        public virtual void Active() { gameObject.SetActive(true); }

        public virtual void Hide() { gameObject.SetActive(false); }

        public static void ShowPage<T>() where T : TTUIPage, new() { ShowPage<T>(null); }

        public static void ShowPage<T>(object pageData) where T : TTUIPage, new()
        {
            if (!pages.TryGetValue(typeof(T), out TTUIPage page)) pages[typeof(T)] = page = new T();
            page.pageData = pageData;
            if (page.gameObject == null)
            {
                var prefab = Resources.Load<GameObject>(page.uiPath);
                GameObject go = Object.Instantiate(prefab);
                go.transform.SetParent(Root().Find(page.type == UIType.Normal ? "NormalRoot" : page.type == UIType.Fixed ? "FixedRoot" : "PopupRoot"));
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                page.gameObject = go;
                page.transform = go.transform;
                page.Awake(go);
            }
            page.Active();
        }

        public static void ClosePage<T>() where T : TTUIPage
        {
            if (pages.TryGetValue(typeof(T), out TTUIPage page) && page.gameObject != null && page.gameObject.activeSelf) page.Hide();
        }

        private static Transform Root()
        {
            if (root == null)
            {
                root = new GameObject("UIRoot");
                root.AddComponent<CanvasScaler>();
                foreach (string name in new[] { "NormalRoot", "FixedRoot", "PopupRoot" })
                    new GameObject(name).transform.SetParent(root.transform);
            }
            return root.transform;
        }
    }
}
