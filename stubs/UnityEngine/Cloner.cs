// Stand-in for the Unity engine's Instantiate: clones an object tree with its components, copying
// the fields Unity serializes and pointing every reference into the original tree, in lists,
// arrays and [Serializable] class fields too, at the clone's own object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Clone(Object original)
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            // Only a GameObject or a Component can be cloned in this stub, and anything else
            // throws; Unity's Instantiate also clones other objects, such as ScriptableObjects and
            // materials.
            if (source == null)
                throw new ArgumentException("Instantiate takes a GameObject or a Component");
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields(pair.Key, pair.Value, map);
            foreach (var pair in map.Where(p => p.Key is Behaviour).ToList())
                ((Behaviour)pair.Value).isEnabled = ((Behaviour)pair.Key).isEnabled;
            if (copy.activeInHierarchy)
                PlayerLoop.Activate(copy, true);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.CopyFrom(source.transform);
            if (source.transform is RectTransform rect)
                ((RectTransform)copy.transform).sizeDelta = rect.sizeDelta;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddRaw(c.GetType());
            foreach (Transform child in source.transform.children.ToList())
                CopyTree(child.gameObject, copy.transform, map);
            copy.active = source.active;
            return copy;
        }

        /// <summary>Copies the serialized fields of a script, or every field of an engine part.</summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (engine || (Serialized(f) && Serializable(f.FieldType)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            return (f.IsPublic && !f.IsNotSerialized && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField));
        }

        static bool Serializable(Type t)
        {
            // Any struct counts as serializable in this stub and is copied whole, with all its
            // fields; Unity copies only its own structs and those marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return Serializable(t.GetElementType());
            if (t.IsGenericType)
                return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // A null list, array or [Serializable] class field stays null in the clone made by
            // this stub; Unity's clone gets an empty list or array, or a new instance.
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            if (value.GetType().IsSerializable && value.GetType().Assembly != typeof(object).Assembly && !(value is Delegate))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
