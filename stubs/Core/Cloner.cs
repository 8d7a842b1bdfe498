// Stand-in for Unity's object copying (Object.Instantiate): a deep copy of a hierarchy and of its
// components' serialized fields, with references inside the copy pointing into the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace)
        {
            // Only a GameObject or a component gets past here; any other Object, such as a
            // ScriptableObject, throws, whereas Unity's Instantiate copies it.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            List<Component> outer = Runtime.BeginDeferred();
            bool asset = Runtime.buildingAsset;
            Runtime.buildingAsset = false;
            GameObject copy;
            try
            {
                copy = Copy(source, map);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, worldSpace);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally
            {
                Runtime.buildingAsset = asset;
                Runtime.EndDeferred(outer);
            }
            return original is GameObject ? copy : map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform) { layer = source.layer, tag = source.tag };
            go.activeSelfFlag = source.activeSelfFlag;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform from = source.transform, to = go.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.sizeDelta = rf.sizeDelta;
                rt.anchorMin = rf.anchorMin;
                rt.anchorMax = rf.anchorMax;
                rt.pivot = rf.pivot;
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)nc).SetEnabledQuietly(b.enabled);
                nc.Attach(go);
                go.components.Add(nc);
                map[c] = nc;
                Runtime.ComponentAdded(nc);
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = Copy(child.gameObject, map);
                cc.transform.AttachTo(to);
            }
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                bool all = t.Assembly == engine;
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!all && (f.IsInitOnly || !Serialized(f))) continue;
                    f.SetValue(to, Value(f.GetValue(from), map, all));
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) return false;
            return SerializableType(f.FieldType);
        }

        static bool SerializableType(Type t)
        {
            // Jagged and multidimensional arrays, and lists of lists, pass here, though Unity's
            // serializer skips them.
            if (t.IsArray) return SerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializableType(t.GetGenericArguments()[0]);
            // Any struct without type arguments counts here, while Unity serializes a custom
            // struct only if it is marked [Serializable].
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) ||
                (t.IsValueType && !t.IsGenericType) || t.Assembly == engine || t.IsSerializable && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object Value(object v, Dictionary<Object, Object> map, bool all)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Value(a.GetValue(i), map, all), i);
                    return na;
                case Delegate d:
                    return d.Target is Object target && map.TryGetValue(target, out Object nt) ? Delegate.CreateDelegate(d.GetType(), nt, d.Method) : d;
            }
            Type t = v.GetType();
            // The struct comes back as it is, so Object references inside it still point at the
            // originals, while Unity points such references into the copied hierarchy at the
            // copies.
            if (t.IsValueType) return v;
            if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in list) nl.Add(Value(e, map, all));
                return nl;
            }
            if (t.Assembly == engine || t.IsSerializable)
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, t, map);
                return copy;
            }
            return v;
        }
    }
}
