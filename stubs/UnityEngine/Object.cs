// A plain stand-in for the Unity engine: the base of every engine object, with Unity's "destroyed
// equals null" rule, Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares references only, so a destroyed object does not Equals null here, while Unity's
        /// Equals follows the same destroyed-is-null rule as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = Root(original).transform;
            return Copy(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Copy(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Destroys obj at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.LiveObjects())
                foreach (Component c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        static GameObject Root(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        // Copies the object's GameObject with its children and components. Fields are copied, and
        // references into the copied tree point at the copies.
        static T Copy<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = Root(original);
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (Object copy in map.Values)
                if (copy is Component c) Remap(c, map);
            foreach (Object copy in map.Values)
                if (copy is MonoBehaviour mb) Engine.Awake(mb);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.tag = source.tag;
            map[source] = go;
            Transform st = source.transform;
            if (st.GetType() != typeof(Transform)) go.ReplaceTransform((Transform)Activator.CreateInstance(st.GetType()));
            go.transform.CopyLocal(st);
            map[st] = go.transform;
            if (parent != null) go.transform.Attach(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                // Copies every field not marked NonSerialized, private ones without SerializeField
                // included, whereas Unity's Instantiate copies only serialized fields and leaves
                // the rest at their initial values; a List or an array of plain values ends up
                // shared by original and copy, where Unity gives the copy its own.
                foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(copy, f.GetValue(c));
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object v = f.GetValue(c);
                if (v is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
                else if (v is Object[] arr && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
                {
                    var a = (Object[])arr.Clone();
                    for (int i = 0; i < a.Length; i++)
                        if (a[i] != null && map.TryGetValue(a[i], out Object ac)) a[i] = ac;
                    f.SetValue(c, a);
                }
            }
        }

        // Every instance field of the type and its bases, less the engine's own bookkeeping.
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0) yield return f;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public readonly string oldName;
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
    }
}
