// Stand-in for UnityEngine.Object (Unity engine core): identity, names, Instantiate, Destroy,
// DontDestroyOnLoad and FindObjectOfType, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        /// <summary>
        /// IDs here count up from 1 for every object, while Unity gives objects created at runtime
        /// negative IDs.
        /// </summary>
        internal readonly int instanceId = ++nextId;
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public int GetInstanceID() => instanceId;

        public override string ToString() => (this == null ? "null" : name) + " (" + GetType().FullName + ")";

        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);
        public override int GetHashCode() => instanceId;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, null, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, null, null, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object => (T)Cloner.Instantiate(original, null, null, parent, instantiateInWorldSpace);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Instantiate(original, position, rotation, null, true);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Instantiate(original, position, rotation, parent, true);
        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, null, null, false);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, position, rotation, null, true);

        public static void Destroy(Object obj) => Runtime.Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) => Runtime.Destroy(obj, t);
        public static void DestroyImmediate(Object obj) => Runtime.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // A child is not refused here: its root is kept instead, while Unity keeps only root
            // objects and warns for any other.
            if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T FindObjectOfType<T>(bool includeInactive) where T : Object => FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Runtime.SceneObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (c is T t && (includeInactive || !(c is Behaviour b) || b.enabled)) found.Add(t);
            }
            return found.ToArray();
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    /// <summary>
    /// The header, tooltip, range and minimum passed to these attributes are dropped, while Unity's
    /// versions keep them in public fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class MinAttribute : Attribute { public MinAttribute(float min) { } }
    /// <summary>
    /// Only one required type can be given here, while Unity's RequireComponent also takes two or
    /// three.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public readonly Type[] types; public RequireComponent(Type type) { types = new[] { type }; } }
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute { public readonly int order; public DefaultExecutionOrder(int order) => this.order = order; }
}
