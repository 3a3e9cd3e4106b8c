// Stand-in for Unity's serialization: fills a new component's serialized fields as a scene or prefab
// would leave them, and copies them on Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Serialized
    {
        static readonly Stack<Type> giving = new Stack<Type>();

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly)
                        yield return f;
        }

        static bool IsValueHolder(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            || (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t));

        internal static void Fill(Component c)
        {
            if (c is Transform) return;
            giving.Push(c.GetType());
            try
            {
                foreach (var f in Fields(c.GetType()))
                {
                    if (f.GetValue(c) != null) continue;
                    var t = f.FieldType;
                    if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                    else if (IsValueHolder(t)) { var v = New(t); if (v != null) f.SetValue(c, v); }
                    else if ((t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && !t.IsAbstract && !giving.Contains(t))
                    {
                        var go = new GameObject(f.Name, c.gameObject.asset);
                        go.transform.SetParent(c.transform, false);
                        f.SetValue(c, t == typeof(GameObject) ? go : (object)go.AddComponent(t));
                    }
                }
            }
            finally { giving.Pop(); }
        }

        static object New(Type t)
        {
            if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var v = Activator.CreateInstance(t, true);
            if (!t.IsGenericType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (f.GetValue(v) == null && (f.FieldType.IsArray || (IsValueHolder(f.FieldType) && f.FieldType != t)))
                        f.SetValue(v, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : New(f.FieldType));
            return v;
        }

        // Copies a serialized value for a clone: lists, arrays and serializable classes deeply, object
        // references inside the copied hierarchy pointing at their copies.
        internal static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(Copy(a.GetValue(i), map), i);
                    return arr;
                case IList list when v.GetType().IsGenericType:
                    var l = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in list) l.Add(Copy(x, map));
                    return l;
            }
            var type = v.GetType();
            if (type.IsPrimitive || type.IsEnum || type.IsValueType || !type.IsSerializable || typeof(Delegate).IsAssignableFrom(type)) return v;
            var copy = Activator.CreateInstance(type, true);
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(copy, Copy(f.GetValue(v), map));
            return copy;
        }
    }

    static class Prefab
    {
        // Instantiate: a deep copy of the object's hierarchy; Awake and OnEnable run on the copy.
        internal static GameObject Copy(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Shell(source, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var f in Serialized.Fields(from.GetType()))
                        f.SetValue(pair.Value, Serialized.Copy(f.GetValue(from), map));
                else if (pair.Key is Transform ft)
                {
                    var tt = (Transform)pair.Value;
                    tt.localPosition = ft.localPosition; tt.localRotation = ft.localRotation; tt.localScale = ft.localScale;
                    if (ft is RectTransform fr) ((RectTransform)tt).sizeDelta = fr.sizeDelta;
                }
            if (parent != null) copy.transform.SetParent(parent, false);
            Activate(copy);
            return copy;
        }

        static GameObject Shell(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, true) { tag = source.tag, layer = source.layer };
            go.SetActive(source.activeSelf);
            map[source] = go;
            if (source.transform is RectTransform) Engine.MakeRect(go);
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                if (c is Behaviour b && !b.enabled) ((Behaviour)n).enabled = false;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children)
                Shell(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void Activate(GameObject go)
        {
            foreach (var g in go.Hierarchy(true).ToArray()) { g.asset = false; Engine.objects.Add(g); }
            Register(go);
        }

        static void Register(GameObject go)
        {
            foreach (var c in go.components.Skip(1).ToArray()) Engine.Added(c);
            foreach (var child in go.transform.children.ToArray()) Register(child.gameObject);
        }
    }
}
