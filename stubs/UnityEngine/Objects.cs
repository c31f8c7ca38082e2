// Stand-in for the game engine (not the engine itself): scene objects, their components and the
// scripts' base class, with only the members the game's scripts and its start call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Named engine asset or object.</summary>
    public class Object
    {
        public string name;
    }

    /// <summary>Marks a private field that the scene fills in.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        /// <summary>A new object belongs to the scene being built.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (active != value) Engine.Print($"active {name} {value}");
            active = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    /// <summary>A script; the engine calls its Start, Update and other messages by name.</summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>World position and the ordered children of an object.</summary>
    public class Transform
    {
        public GameObject gameObject;
        public Vector3 position;
        readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => parent.children.Add(this);
    }
}
