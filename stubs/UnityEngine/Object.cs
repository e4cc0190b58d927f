// Stands in for UnityEngine.Object: Unity's fake null, Instantiate (a copy made as Unity's serializer makes it), Destroy, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal int generation = EngineHost.generation;
        string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }
        internal bool Alive => !destroyed && generation == EngineHost.generation;

        public static bool operator ==(Object a, Object b) => a is null ? b is null || !b.Alive : b is null ? !a.Alive : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, true, position, rotation);

        static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // Only a GameObject or Component can be copied here; any other Object, such as a
            // Texture2D, fails the cast, whereas Unity's Instantiate copies those too.
            var copy = CopyTree(original as GameObject ?? ((Component)(Object)original).gameObject, map);
            copy.name += "(Clone)";
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (var pair in map.Where(p => p.Key is Component).ToArray())
            {
                foreach (var f in Serial.Fields(pair.Key.GetType()))
                {
                    f.SetValue(pair.Value, Serial.Copy(f.GetValue(pair.Key), map));
                }
            }
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            EngineHost.Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            foreach (var c in source.components)
            {
                map[c] = c is RectTransform ? copy.AddComponent<RectTransform>() : c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (var child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                EngineHost.destroys.Add((obj, EngineHost.clock + t));
            }
        }

        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

        public static Object[] FindObjectsOfType(Type type) => EngineHost.scene.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components).Where(c => c.Alive && type.IsInstanceOfType(c)).ToArray<Object>();

        /// <summary>
        /// Does nothing here; in Unity the object is kept when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    // What Unity's serializer does to a component's fields: which it keeps, defaults on AddComponent, copies on Instantiate.
    static class Serial
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            if (!cache.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != null; t = t.BaseType)
                {
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Kept(f.FieldType)));
                }
                cache[type] = fields = list.ToArray();
            }
            return fields;
        }

        static bool Kept(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsData(t)
            || (t.IsArray ? Kept(t.GetElementType()) : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Kept(t.GetGenericArguments()[0]));

        static bool IsData(Type t) => t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly
            && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);

        internal static void Fill(object o, int depth = 0)
        {
            foreach (var f in Fields(o.GetType()))
            {
                var t = f.FieldType;
                var v = f.GetValue(o);
                if (v == null && !typeof(Object).IsAssignableFrom(t) && depth < 10)
                {
                    v = t == typeof(string) ? "" : t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t, true);
                    f.SetValue(o, v);
                }
                if (v != null && IsData(t) && depth < 10)
                {
                    Fill(v, depth + 1);
                }
            }
        }

        internal static object Copy(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out var c) ? c : o;
            }
            if (v is Array a)
            {
                var r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    r.SetValue(Copy(a.GetValue(i), map), i);
                }
                return r;
            }
            // The copy keeps the value's own runtime type; Unity's serializer, without
            // SerializeReference, rebuilds a data object as the field's declared type.
            var copy = Activator.CreateInstance(v.GetType(), true);
            if (v is IList list)
            {
                foreach (var e in list)
                {
                    ((IList)copy).Add(Copy(e, map));
                }
                return copy;
            }
            foreach (var f in Fields(v.GetType()))
            {
                f.SetValue(copy, Copy(f.GetValue(v), map));
            }
            return copy;
        }
    }
}
