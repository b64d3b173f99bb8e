// Stands in for Unity's scene/prefab data (stand-in only): filling serialized fields, and cloning for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>Element count of a filled Component/GameObject array field, keyed "TypeName.FieldName" (default 3).</summary>
        public static readonly Dictionary<string, int> ArrayCounts = new Dictionary<string, int>();
        public static int DefaultArrayCount = 3;
        /// <summary>How many levels of component fields are filled below a built object (the main menu's online home is 5 deep).</summary>
        public static int FillDepth = 5;
        static readonly Dictionary<Type, ScriptableObject> assets = new Dictionary<Type, ScriptableObject>();
        static readonly Assembly stubs = typeof(Object).Assembly;

        // ---- serialized fields (Unity's rules) ----
        static readonly Dictionary<Type, FieldInfo[]> serializedCache = new Dictionary<Type, FieldInfo[]>();
        /// <summary>Public or [SerializeField] instance fields (inherited too), not readonly, not [NonSerialized], of a serializable type.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (serializedCache.TryGetValue(type, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                list.InsertRange(0, t.GetFields(AnyInstance).Where(fi => !fi.IsInitOnly && !fi.IsDefined(typeof(NonSerializedAttribute), false)
                    && (fi.IsPublic || fi.IsDefined(typeof(SerializeField), true)) && IsSerializableType(fi.FieldType)));
            return serializedCache[type] = list.ToArray();
        }
        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType());
            // A List whose elements are themselves Lists counts as serializable here, whereas
            // Unity does not serialize nested collections.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || t.IsPointer) return false;
            return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
        }

        // ---- filling ----
        /// <summary>Makes a GameObject with those components and fills their null serialized fields; Awake/OnEnable after.</summary>
        public static GameObject Build(string name, params Type[] components)
        {
            BeginDefer();
            try
            {
                var go = new GameObject(name);
                foreach (var t in components) go.AddComponent(t);
                foreach (var c in go.components.ToArray()) FillObject(c, go, 0, new List<Type> { c.GetType() });
                return go;
            }
            finally { EndDefer(); }
        }

        /// <summary>Makes a prefab as Build makes a scene object: open and filled, but out of the scene (never awoken,
        /// not found, destroyed with the scene that made it). Instantiate gives a live, open copy.</summary>
        public static GameObject BuildPrefab(string name, params Type[] components)
        {
            var go = new GameObject(name) { open = true, prefab = true };
            foreach (var t in components) go.AddComponent(t);
            foreach (var c in go.components.ToArray()) FillObject(c, go, 0, new List<Type> { c.GetType() });
            return go;
        }

        /// <summary>Fills the null serialized fields of an existing component as Build does.</summary>
        public static void Fill(Component c)
        {
            BeginDefer();
            try { FillObject(c, c.gameObject, c.gameObject.fillDepth, new List<Type> { c.GetType() }); }
            finally { EndDefer(); }
        }

        // An open object's GetComponent of a missing type.
        internal static Component AddFilled(GameObject go, Type type)
        {
            BeginDefer();
            try
            {
                var c = go.AddComponent(type);
                FillObject(c, go, go.fillDepth, new List<Type> { type });
                return c;
            }
            finally { EndDefer(); }
        }

        static void FillObject(object target, GameObject host, int depth, List<Type> chain)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (f.DeclaringType.Assembly == stubs || f.FieldType.IsValueType || f.GetValue(target) != null) continue;
                var v = MakeValue(f.FieldType, f.Name, target.GetType().Name + "." + f.Name, host, depth, chain);
                if (v != null) f.SetValue(target, v);
            }
        }

        static object MakeValue(Type t, string name, string key, GameObject host, int depth, List<Type> chain)
        {
            if (t == typeof(string)) return "";
            if (t == typeof(GameObject))
            {
                // A field named ...Prefab refers to a prefab, not to a part of the scene.
                if (name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase))
                    return new GameObject(name) { open = true, prefab = true, fillDepth = depth + 1, dontDestroyOnLoad = host == null || host.dontDestroyOnLoad };
                return OpenChild(name, host, depth).gameObject;
            }
            // Unity leaves an unassigned Object reference null, but here a field of a Component
            // type (or a GameObject field) gets a made-up value. That value is a new open child
            // object of the host.
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract || chain.Contains(t) || depth >= FillDepth) return null;
                var child = OpenChild(name, host, depth);
                if (typeof(Transform).IsAssignableFrom(t)) return child.transform;
                var c = child.AddComponent(t);
                chain.Add(t);
                foreach (var comp in child.components.ToArray()) FillObject(comp, child, depth + 1, chain);
                chain.RemoveAt(chain.Count - 1);
                return c;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t)) return t.IsAbstract ? null : Asset(t, depth);
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (t.IsAbstract || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            if (t.IsArray)
            {
                var et = t.GetElementType();
                if (et == typeof(GameObject) || (typeof(Object).IsAssignableFrom(et) && !typeof(ScriptableObject).IsAssignableFrom(et) && !et.IsAbstract))
                {
                    int n = ArrayCounts.TryGetValue(key, out var k) ? k : DefaultArrayCount;
                    var arr = Array.CreateInstance(et, n);
                    for (int i = 0; i < n; i++) arr.SetValue(MakeValue(et, $"{name}[{i}]", key, host, depth, chain), i);
                    return arr;
                }
                return Array.CreateInstance(et, 0);
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            // Unity also gives serializable-class fields a new instance rather than null, but it
            // nests down to a serialization depth limit of 10. Here nesting stops at FillDepth
            // instead. A type already on the chain gets null, so a self-referencing class ends at
            // once.
            if (IsSerializableType(t) && !t.IsValueType && !chain.Contains(t) && depth < FillDepth && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = Activator.CreateInstance(t);
                chain.Add(t);
                FillObject(o, host, depth + 1, chain);
                chain.RemoveAt(chain.Count - 1);
                return o;
            }
            return null;
        }

        static GameObject OpenChild(string name, GameObject host, int depth)
        {
            var g = new GameObject(name) { open = true, fillDepth = depth + 1 };
            if (host != null) g.transform.SetParent(host.transform, false);
            else { g.dontDestroyOnLoad = true; g.prefab = true; } // an asset can refer to prefabs only
            return g;
        }

        /// <summary>The shared instance of that asset type, loaded from data/TypeName.json when present, its null fields filled.</summary>
        public static ScriptableObject Asset(Type type) => Asset(type, 0);

        /// <summary>An asset written inline in another's data file: its null fields filled as an asset's are.</summary>
        internal static void FillSubAsset(ScriptableObject so) => FillObject(so, null, 1, new List<Type> { so.GetType() });

        // One shared instance per ScriptableObject type, loaded from data/<TypeName>.json when present.
        static ScriptableObject Asset(Type t, int depth)
        {
            if (assets.TryGetValue(t, out var so) && !so.destroyed) return so;
            so = NewScriptableObject(t);
            so.name = t.Name;
            assets[t] = so;
            var file = new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() }
                .Select(d => Path.Combine(d, "data", t.Name + ".json")).FirstOrDefault(File.Exists);
            if (file != null)
            {
                JsonUtility.AssetFile = true;
                try { JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so); }
                finally { JsonUtility.AssetFile = false; }
            }
            FillObject(so, null, depth + 1, new List<Type> { t });
            CallMessage(so, "Awake");
            CallMessage(so, "OnEnable");
            return so;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject so) { scriptableObjects.Add(so); CallMessage(so, "Awake"); CallMessage(so, "OnEnable"); }
                return copy;
            }
            var src = original as GameObject ?? ((Component)original).gameObject;
            BeginDefer();
            try
            {
                var pairs = new List<KeyValuePair<Component, Component>>();
                var root = CloneTree(src, map, pairs);
                root.name = src.name + "(Clone)";
                foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
                if (parent != null)
                {
                    Vector3 wp = src.transform.position, ws = src.transform.lossyScale; Quaternion wr = src.transform.rotation;
                    root.transform.SetParent(parent, false);
                    if (worldStays && pos == null) { root.transform.position = wp; root.transform.rotation = wr; }
                }
                if (pos != null) root.transform.position = pos.Value;
                if (rot != null) root.transform.rotation = rot.Value;
                return (Object)map[original];
            }
            finally { EndDefer(); }
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name) { m_active = src.m_active, open = src.open, fillDepth = src.fillDepth, tag = src.tag, layer = src.layer };
            map[src] = g;
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                Component n;
                if (c is Transform) n = g.transform;
                else
                {
                    n = (Component)Activator.CreateInstance(c.GetType(), true);
                    n.go = g;
                    g.components.Add(n);
                    ComponentAdded(n);
                }
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (var child in src.transform.children)
            {
                var cg = CloneTree(child.go, map, pairs);
                cg.transform.m_parent = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        // Game types: serialized fields (deep copies, references into the clone remapped). Stand-in types: all fields but [NonSerialized].
        static readonly Dictionary<Type, FieldInfo[]> copyCache = new Dictionary<Type, FieldInfo[]>();
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            var type = src.GetType();
            if (!copyCache.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    list.AddRange(t.GetFields(AnyInstance).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsLiteral
                        && (t.Assembly == stubs || ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType)))));
                copyCache[type] = fields = list.ToArray();
            }
            foreach (var f in fields) f.SetValue(dst, CopyValue(f.GetValue(src), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || v is Type) return v;
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in list) nl.Add(CopyValue(e, map));
                return nl;
            }
            if (v is IDictionary dict)
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                map[v] = nd;
                foreach (DictionaryEntry e in dict) nd[CopyValue(e.Key, map)] = CopyValue(e.Value, map);
                return nd;
            }
            if (t.Assembly == stubs || IsSerializableType(t))
            {
                var n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = n;
                CopyFields(v, n, map);
                return n;
            }
            return v;
        }
    }
}
