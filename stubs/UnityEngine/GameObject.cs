// A plain stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] Transform transformComponent;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return transformComponent; } }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            Attach(transformComponent);
            Engine.Register(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>A RectTransform takes the place of the Transform, as in Unity's UI objects.</summary>
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                ReplaceTransform((Transform)Activator.CreateInstance(type));
                return transformComponent;
            }
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is MonoBehaviour mb && !isPrefab) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        internal void ReplaceTransform(Transform t)
        {
            Transform old = transformComponent;
            t.owner = this;
            components[components.IndexOf(old)] = t;
            transformComponent = t;
            t.CopyLocal(old);
            if (old.parentTransform != null)
            {
                Transform p = old.parentTransform;
                old.Detach();
                t.Attach(p);
            }
            foreach (Transform child in old.children.ToArray())
            {
                child.Detach();
                child.Attach(t);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.LiveObjects().FirstOrDefault(go => go.name == name);
        }

        /// <summary>
        /// Returns the first live object with the tag, or null; a tag not defined in the project
        /// gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.LiveObjects().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        /// <summary>Calls the named method, private ones too, after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time);
        }
    }
}
