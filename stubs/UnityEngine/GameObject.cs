// Stands in for UnityEngine.GameObject: components, activation, tags, lookups and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which gives a plain Transform to objects outside the UI, every GameObject here
    /// gets a RectTransform. Tags are free strings: setting or searching a tag that was never
    /// defined does not throw as in Unity. FindGameObjectsWithTag just returns an empty array.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool m_active = true;
        [NonSerialized] internal bool dontDestroyOnLoad;
        // An open object stands for prefab/scene contents: GetComponent adds and fills a missing component.
        [NonSerialized] internal bool open;
        [NonSerialized] internal int fillDepth;
        // A prefab is out of the scene: never awoken, not found, not updated; Instantiate makes a live copy.
        [NonSerialized] internal bool prefab;
        [NonSerialized] readonly Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            m_name = name;
            m_transform = new RectTransform();
            m_transform.go = this;
            this.components.Add(m_transform);
            Engine.Register(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => m_active;
        public bool GetActive() => m_active;
        public bool activeInHierarchy => m_active && !destroyed && !prefab && (m_transform.m_parent == null || m_transform.m_parent.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && GetComponentNoFill(req) == null) AddComponent(req);
            if (typeof(Transform).IsAssignableFrom(type)) return m_transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        internal Component GetComponentNoFill(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(Type type)
        {
            var c = GetComponentNoFill(type);
            // On an open object, a missing concrete component is added and filled here. Unity
            // would return null.
            if (c == null && open && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                c = Engine.AddFilled(this, type);
            return c;
        }
        public T GetComponent<T>() => GetComponent(typeof(T)) is T t ? t : default(T);

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in m_transform.children.ToArray())
                foreach (var g in child.go.SelfAndDescendants(includeInactive)) yield return g;
        }
        internal IEnumerable<GameObject> SelfAndAncestors()
        {
            for (var t = m_transform; t != null; t = t.m_parent) yield return t.go;
        }
        IEnumerable<Component> InChildren(Type type, bool includeInactive) =>
            SelfAndDescendants(includeInactive).SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
        IEnumerable<Component> InParent(Type type, bool includeInactive) =>
            SelfAndAncestors().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));

        // On an open object a missing component is added to the object itself, as GetComponent does.
        public Component GetComponentInChildren(Type type, bool includeInactive) => InChildren(type, includeInactive).FirstOrDefault() ?? (open ? GetComponent(type) : null);
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentInChildren(typeof(T), includeInactive) is T t ? t : default(T);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) => InChildren(type, includeInactive).ToArray();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => InChildren(typeof(T), includeInactive).OfType<T>().ToArray();
        public T GetComponentInParent<T>() => InParent(typeof(T), false).OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.SendMessage(new[] { this }, methodName, value, options);
    }
}
